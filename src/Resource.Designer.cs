namespace ElnoFen {
    using System;
    using System.Globalization;
    using System.Resources;
    using System.ComponentModel;
    using System.CodeDom.Compiler;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resource {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElnoFen.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        public static string Authenticate {
            get {
                return ResourceManager.GetString("Authenticate", resourceCulture);
            }
        }
        
        public static string BackToTop {
            get {
                return ResourceManager.GetString("BackToTop", resourceCulture);
            }
        }
        
        public static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        public static string ClearAllIndex {
            get {
                return ResourceManager.GetString("ClearAllIndex", resourceCulture);
            }
        }
        
        public static string CommonErrMsg {
            get {
                return ResourceManager.GetString("CommonErrMsg", resourceCulture);
            }
        }
        
        public static string CreateNews {
            get {
                return ResourceManager.GetString("CreateNews", resourceCulture);
            }
        }
        
        public static string DateFormat {
            get {
                return ResourceManager.GetString("DateFormat", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditNews {
            get {
                return ResourceManager.GetString("EditNews", resourceCulture);
            }
        }
        
        public static string ExcelEndChar {
            get {
                return ResourceManager.GetString("ExcelEndChar", resourceCulture);
            }
        }
        
        public static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }
        
        public static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }
        
        public static string IndexFile {
            get {
                return ResourceManager.GetString("IndexFile", resourceCulture);
            }
        }
        
        public static string IndexManagement {
            get {
                return ResourceManager.GetString("IndexManagement", resourceCulture);
            }
        }
        
        public static string IndexMaxThreshold {
            get {
                return ResourceManager.GetString("IndexMaxThreshold", resourceCulture);
            }
        }
        
        public static string IndexMinThreshold {
            get {
                return ResourceManager.GetString("IndexMinThreshold", resourceCulture);
            }
        }
        
        public static string IndexName {
            get {
                return ResourceManager.GetString("IndexName", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        public static string MaxItemPerPage {
            get {
                return ResourceManager.GetString("MaxItemPerPage", resourceCulture);
            }
        }
        
        public static string Modify {
            get {
                return ResourceManager.GetString("Modify", resourceCulture);
            }
        }
        
        public static string MsgErrDateFormatUploadExcelFile {
            get {
                return ResourceManager.GetString("MsgErrDateFormatUploadExcelFile", resourceCulture);
            }
        }
        
        public static string MsgErrEmptyFile {
            get {
                return ResourceManager.GetString("MsgErrEmptyFile", resourceCulture);
            }
        }
        
        public static string MsgErrIndexTypeNotExist {
            get {
                return ResourceManager.GetString("MsgErrIndexTypeNotExist", resourceCulture);
            }
        }
        
        public static string MsgErrNotExistIndexNameUploadExcelFile {
            get {
                return ResourceManager.GetString("MsgErrNotExistIndexNameUploadExcelFile", resourceCulture);
            }
        }
        
        public static string MsgErrNumberFormatUploadExcelFile {
            get {
                return ResourceManager.GetString("MsgErrNumberFormatUploadExcelFile", resourceCulture);
            }
        }
        
        public static string MsgErrUploadExcelFile {
            get {
                return ResourceManager.GetString("MsgErrUploadExcelFile", resourceCulture);
            }
        }
        
        public static string MsgFailed {
            get {
                return ResourceManager.GetString("MsgFailed", resourceCulture);
            }
        }
        
        public static string MsgLoginFailed {
            get {
                return ResourceManager.GetString("MsgLoginFailed", resourceCulture);
            }
        }
        
        public static string MsgOldPasswordWrong {
            get {
                return ResourceManager.GetString("MsgOldPasswordWrong", resourceCulture);
            }
        }
        
        public static string MsgPasswordNotMatch {
            get {
                return ResourceManager.GetString("MsgPasswordNotMatch", resourceCulture);
            }
        }
        
        public static string MsgRequired {
            get {
                return ResourceManager.GetString("MsgRequired", resourceCulture);
            }
        }
        
        public static string MsgSuccess {
            get {
                return ResourceManager.GetString("MsgSuccess", resourceCulture);
            }
        }
        
        public static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        public static string NewsContent {
            get {
                return ResourceManager.GetString("NewsContent", resourceCulture);
            }
        }
        
        public static string NewsImage {
            get {
                return ResourceManager.GetString("NewsImage", resourceCulture);
            }
        }
        
        public static string NewsIntro {
            get {
                return ResourceManager.GetString("NewsIntro", resourceCulture);
            }
        }
        
        public static string NewsTitle {
            get {
                return ResourceManager.GetString("NewsTitle", resourceCulture);
            }
        }
        
        public static string NewsType {
            get {
                return ResourceManager.GetString("NewsType", resourceCulture);
            }
        }
        
        public static string OldPassword {
            get {
                return ResourceManager.GetString("OldPassword", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string Precision {
            get {
                return ResourceManager.GetString("Precision", resourceCulture);
            }
        }
        
        public static string Public {
            get {
                return ResourceManager.GetString("Public", resourceCulture);
            }
        }
        
        public static string ResultFound {
            get {
                return ResourceManager.GetString("ResultFound", resourceCulture);
            }
        }
        
        public static string ReTypePassword {
            get {
                return ResourceManager.GetString("ReTypePassword", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SearchNews {
            get {
                return ResourceManager.GetString("SearchNews", resourceCulture);
            }
        }
        
        public static string SetHomePage {
            get {
                return ResourceManager.GetString("SetHomePage", resourceCulture);
            }
        }
        
        public static string SignOut {
            get {
                return ResourceManager.GetString("SignOut", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string UploadIndexFile {
            get {
                return ResourceManager.GetString("UploadIndexFile", resourceCulture);
            }
        }
        
        public static string UserCode {
            get {
                return ResourceManager.GetString("UserCode", resourceCulture);
            }
        }
    }
}
