namespace CardReaderManageForm.Properties
{
    /// <summary>
    /// 强类型资源类（Properties/Resources.resx 中的图片）
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("CardReaderManageForm.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap EXCEL97
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EXCEL97", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap FingerOne
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FingerOne", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap FingerTwo
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FingerTwo", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Generic2_32
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Generic2_32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap app_32
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("app_32", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap background
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("background", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap cancel_16
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cancel_16", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap correct_16
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("correct_16", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap edit
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap error2_16
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("error2_16", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap file_add
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_add", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap file_delete
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("file_delete", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap login3
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("login3", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap login_011
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("login_011", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap login_021
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("login_021", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap nullUser
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("nullUser", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap printer__3_
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("printer__3_", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap pro
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pro", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap project1
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("project1", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap save
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("save", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap temp_08091512532821
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("temp_08091512532821", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap up__2_
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("up__2_", resourceCulture))); }
        }
    }
}
