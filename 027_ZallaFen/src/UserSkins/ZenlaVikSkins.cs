namespace DevExpress.UserSkins
{
    // The program's own skins: the callers register the assembly that holds this class with SkinManager.
    public class ZenlaVikSkins
    {
    }
}
