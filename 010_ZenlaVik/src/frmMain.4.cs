namespace ZenlaVik
{
    partial class frmMain
    {
    }
}
