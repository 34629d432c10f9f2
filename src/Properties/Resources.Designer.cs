namespace wfintegrationFramework.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找按钮图片。
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("wfintegrationFramework.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap btnNew_BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnNew_BackgroundImage", null); }
        }

        internal static System.Drawing.Bitmap btnOpen_BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnOpen_BackgroundImage", null); }
        }

        internal static System.Drawing.Bitmap btnSave_BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnSave_BackgroundImage", null); }
        }

        internal static System.Drawing.Bitmap btnPrint_BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnPrint_BackgroundImage", null); }
        }

        internal static System.Drawing.Bitmap btnRead_BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnRead_BackgroundImage", null); }
        }

        internal static System.Drawing.Bitmap btnWrite_BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnWrite_BackgroundImage", null); }
        }

        internal static System.Drawing.Bitmap btnSetting_BackgroundImage
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnSetting_BackgroundImage", null); }
        }
    }
}
