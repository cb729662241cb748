namespace CallMeNow.Translations {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ES {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public ES() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CallMeNow.Translations.ES", typeof(ES).Assembly);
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

        public static string ABOUT_SENDCOMMENT {
            get {
                return ResourceManager.GetString("ABOUT_SENDCOMMENT", resourceCulture);
            }
        }
        
        public static string ABOUT_TITLE {
            get {
                return ResourceManager.GetString("ABOUT_TITLE", resourceCulture);
            }
        }
        
        public static string ADDCALL {
            get {
                return ResourceManager.GetString("ADDCALL", resourceCulture);
            }
        }
        
        public static string ANSWER {
            get {
                return ResourceManager.GetString("ANSWER", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CHOOSE_CONTACT {
            get {
                return ResourceManager.GetString("CHOOSE_CONTACT", resourceCulture);
            }
        }
        
        public static string CLOSE_CALL {
            get {
                return ResourceManager.GetString("CLOSE_CALL", resourceCulture);
            }
        }
        
        public static string CREATE_CONTACT {
            get {
                return ResourceManager.GetString("CREATE_CONTACT", resourceCulture);
            }
        }
        
        public static string DEMO {
            get {
                return ResourceManager.GetString("DEMO", resourceCulture);
            }
        }
        
        public static string ERROR_CHOOSERIGHTCONTACT {
            get {
                return ResourceManager.GetString("ERROR_CHOOSERIGHTCONTACT", resourceCulture);
            }
        }
        
        public static string FIRST_RUN {
            get {
                return ResourceManager.GetString("FIRST_RUN", resourceCulture);
            }
        }
        
        public static string IGNORE {
            get {
                return ResourceManager.GetString("IGNORE", resourceCulture);
            }
        }
        
        public static string INCOMECALL {
            get {
                return ResourceManager.GetString("INCOMECALL", resourceCulture);
            }
        }
        
        public static string MUTE {
            get {
                return ResourceManager.GetString("MUTE", resourceCulture);
            }
        }
        
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }
        
        public static string NONUMBER_ASSOCIATED {
            get {
                return ResourceManager.GetString("NONUMBER_ASSOCIATED", resourceCulture);
            }
        }
        
        public static string NUMBER {
            get {
                return ResourceManager.GetString("NUMBER", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string PICTURE {
            get {
                return ResourceManager.GetString("PICTURE", resourceCulture);
            }
        }
        
        public static string SECONDS_BEFORE_START {
            get {
                return ResourceManager.GetString("SECONDS_BEFORE_START", resourceCulture);
            }
        }
        
        public static string SETTINGS_PAGE_TITLE {
            get {
                return ResourceManager.GetString("SETTINGS_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string START_ON_TIME {
            get {
                return ResourceManager.GetString("START_ON_TIME", resourceCulture);
            }
        }
        
        public static string VIVAVOCE {
            get {
                return ResourceManager.GetString("VIVAVOCE", resourceCulture);
            }
        }
        
        public static string WAITCALL {
            get {
                return ResourceManager.GetString("WAITCALL", resourceCulture);
            }
        }
    }
}
