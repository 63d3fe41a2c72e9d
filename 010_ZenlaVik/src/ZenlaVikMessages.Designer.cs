namespace ZenlaVik {
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ZenlaVikMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ZenlaVikMessages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenlaVik.ZenlaVikMessages", typeof(ZenlaVikMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string InfoDocCompletelyProcessed {
            get {
                return ResourceManager.GetString("InfoDocCompletelyProcessed", resourceCulture);
            }
        }

        internal static string InfoDocNotPrinted {
            get {
                return ResourceManager.GetString("InfoDocNotPrinted", resourceCulture);
            }
        }
        
        internal static string InfoInputAvailableId {
            get {
                return ResourceManager.GetString("InfoInputAvailableId", resourceCulture);
            }
        }
        
        internal static string InfoModulNotInstalled {
            get {
                return ResourceManager.GetString("InfoModulNotInstalled", resourceCulture);
            }
        }
        
        internal static string InfoNoDatasForOutlookSelected {
            get {
                return ResourceManager.GetString("InfoNoDatasForOutlookSelected", resourceCulture);
            }
        }
        
        internal static string InfoPOP3DatasRequired {
            get {
                return ResourceManager.GetString("InfoPOP3DatasRequired", resourceCulture);
            }
        }
        
        internal static string InfoRKSVNotPresent {
            get {
                return ResourceManager.GetString("InfoRKSVNotPresent", resourceCulture);
            }
        }
        
        internal static string InfoSMTPDatasRequired {
            get {
                return ResourceManager.GetString("InfoSMTPDatasRequired", resourceCulture);
            }
        }
        
        internal static string InfoSwitchingViewMode {
            get {
                return ResourceManager.GetString("InfoSwitchingViewMode", resourceCulture);
            }
        }
        
        internal static string InfoXOfYRecordsProcessed {
            get {
                return ResourceManager.GetString("InfoXOfYRecordsProcessed", resourceCulture);
            }
        }
        
        internal static string QstAppendDoc {
            get {
                return ResourceManager.GetString("QstAppendDoc", resourceCulture);
            }
        }
        
        internal static string QstBookingInPayment {
            get {
                return ResourceManager.GetString("QstBookingInPayment", resourceCulture);
            }
        }
        
        internal static string QstBookingOutPayment {
            get {
                return ResourceManager.GetString("QstBookingOutPayment", resourceCulture);
            }
        }
        
        internal static string QstBookOutDoc {
            get {
                return ResourceManager.GetString("QstBookOutDoc", resourceCulture);
            }
        }
        
        internal static string QstCancelBookOut {
            get {
                return ResourceManager.GetString("QstCancelBookOut", resourceCulture);
            }
        }
        
        internal static string QstCancelPayment {
            get {
                return ResourceManager.GetString("QstCancelPayment", resourceCulture);
            }
        }
        
        internal static string QstChangeStockrooms {
            get {
                return ResourceManager.GetString("QstChangeStockrooms", resourceCulture);
            }
        }
        
        internal static string QstConvertDocTo {
            get {
                return ResourceManager.GetString("QstConvertDocTo", resourceCulture);
            }
        }
        
        internal static string QstCorrectStock {
            get {
                return ResourceManager.GetString("QstCorrectStock", resourceCulture);
            }
        }
        
        internal static string QstDeleteDetailFieldRow {
            get {
                return ResourceManager.GetString("QstDeleteDetailFieldRow", resourceCulture);
            }
        }
        
        internal static string QstEditNewDoc {
            get {
                return ResourceManager.GetString("QstEditNewDoc", resourceCulture);
            }
        }
        
        internal static string QstFurtherPrintoutRequired {
            get {
                return ResourceManager.GetString("QstFurtherPrintoutRequired", resourceCulture);
            }
        }
        
        internal static string QstGenerateVoucher {
            get {
                return ResourceManager.GetString("QstGenerateVoucher", resourceCulture);
            }
        }
        
        internal static string QstImportDatas {
            get {
                return ResourceManager.GetString("QstImportDatas", resourceCulture);
            }
        }
        
        internal static string QstIncreaseDunningLevels {
            get {
                return ResourceManager.GetString("QstIncreaseDunningLevels", resourceCulture);
            }
        }
        
        internal static string QstInsertTemplate {
            get {
                return ResourceManager.GetString("QstInsertTemplate", resourceCulture);
            }
        }
        
        internal static string QstMarkingProcessedRecords {
            get {
                return ResourceManager.GetString("QstMarkingProcessedRecords", resourceCulture);
            }
        }
        
        internal static string QstMoveInventoryToStock {
            get {
                return ResourceManager.GetString("QstMoveInventoryToStock", resourceCulture);
            }
        }
        
        internal static string QstNoInventory {
            get {
                return ResourceManager.GetString("QstNoInventory", resourceCulture);
            }
        }
        
        internal static string QstPrintoutRequired {
            get {
                return ResourceManager.GetString("QstPrintoutRequired", resourceCulture);
            }
        }
        
        internal static string QstRestoreDoc {
            get {
                return ResourceManager.GetString("QstRestoreDoc", resourceCulture);
            }
        }
        
        internal static string QstSendMails {
            get {
                return ResourceManager.GetString("QstSendMails", resourceCulture);
            }
        }
        
        internal static string QstSimilarArticles {
            get {
                return ResourceManager.GetString("QstSimilarArticles", resourceCulture);
            }
        }
        
        internal static string QstStockWillBeCorrected {
            get {
                return ResourceManager.GetString("QstStockWillBeCorrected", resourceCulture);
            }
        }
        
        internal static string QstUpdateDatabase {
            get {
                return ResourceManager.GetString("QstUpdateDatabase", resourceCulture);
            }
        }
        
        internal static string QstUpdateDatabaseTo237 {
            get {
                return ResourceManager.GetString("QstUpdateDatabaseTo237", resourceCulture);
            }
        }
        
        internal static string QstUpdateDatabaseWithLicence {
            get {
                return ResourceManager.GetString("QstUpdateDatabaseWithLicence", resourceCulture);
            }
        }
    }
}
