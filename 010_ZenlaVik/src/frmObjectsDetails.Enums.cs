namespace ZenlaVik
{
    // Names of the object details screen that its code uses and no part file declares.
    public partial class frmObjectsDetails
    {
        // Node kinds of the details tree (the NodeType in a node's tag).
        private static class ENUMNODETYPE
        {
            public const int HEADER = cNodeTypeObjectDetail, DETAILS = cNodeTypeDetailReport;
        }

        // Numbers of the 16px image list.
        private static class ENUMIMAGELIST16
        {
            public const int DOCUMENT = 128, FREEATTACHMENT = 37;
        }
    }
}
