namespace FENTEVO
{
    public partial class DMSFunctions
    {
        // IdState of a file attachment: 0 free, 1 being edited (lock written), 2 locked.
        public enum enuStateType
        {
            Free = 0, Edit = 1, Locked = 2
        }
    }
}
