namespace FENTEVO
{
    public partial class DMSFunctions
    {
        // The lock state of a file attachment (IdState), the name the privacy screens use.
        public enum LockState
        {
            Free = enuStateType.Free, Edit = enuStateType.Edit, Locked = enuStateType.Locked
        }
    }
}
