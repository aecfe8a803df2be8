namespace Owl.Walker.Properties
{
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static global::System.Resources.ResourceManager GetResourceManager() {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Owl.Walker.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }

        internal static System.Drawing.Bitmap GetResourceBitmap01() {
            object obj = GetResourceManager().GetObject("iGroundOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static byte[] GetResourceBytes01() {
            object obj = GetResourceManager().GetObject("shaders_fha_surround", resourceCulture);
            return ((byte[])(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap02() {
            object obj = GetResourceManager().GetObject("3dUndoOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap03() {
            object obj = GetResourceManager().GetObject("iLpDownOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap04() {
            object obj = GetResourceManager().GetObject("iLpDownOn", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap05() {
            object obj = GetResourceManager().GetObject("3dRedoOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap06() {
            object obj = GetResourceManager().GetObject("3dScreenCaptureOn", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap07() {
            object obj = GetResourceManager().GetObject("iKarakuriOn", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap08() {
            object obj = GetResourceManager().GetObject("iBackOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap09() {
            object obj = GetResourceManager().GetObject("icnWalkPlayOn", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap10() {
            object obj = GetResourceManager().GetObject("iKarakuriOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap11() {
            object obj = GetResourceManager().GetObject("iSmallCapOn", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap12() {
            object obj = GetResourceManager().GetObject("imgStrNo", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap13() {
            object obj = GetResourceManager().GetObject("iWalkLock_off", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap14() {
            object obj = GetResourceManager().GetObject("iWalkLook_off", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap15() {
            object obj = GetResourceManager().GetObject("iTreeOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap16() {
            object obj = GetResourceManager().GetObject("iPause", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap17() {
            object obj = GetResourceManager().GetObject("iSavePos", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap18() {
            object obj = GetResourceManager().GetObject("3dZoomInOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap19() {
            object obj = GetResourceManager().GetObject("3dZoomOutOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap20() {
            object obj = GetResourceManager().GetObject("iDarknessOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap21() {
            object obj = GetResourceManager().GetObject("iLoadPos", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap22() {
            object obj = GetResourceManager().GetObject("iPlusOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap23() {
            object obj = GetResourceManager().GetObject("g_code_001", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap24() {
            object obj = GetResourceManager().GetObject("ResourceBitmap24", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap25() {
            object obj = GetResourceManager().GetObject("ResourceBitmap25", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap26() {
            object obj = GetResourceManager().GetObject("ResourceBitmap26", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap27() {
            object obj = GetResourceManager().GetObject("ResourceBitmap27", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap28() {
            object obj = GetResourceManager().GetObject("ResourceBitmap28", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap29() {
            object obj = GetResourceManager().GetObject("ResourceBitmap29", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static byte[] GetResourceBytes02() {
            object obj = GetResourceManager().GetObject("GRAPH00_jvs", resourceCulture);
            return ((byte[])(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap30() {
            object obj = GetResourceManager().GetObject("iHighOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap31() {
            object obj = GetResourceManager().GetObject("ResourceBitmap31", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap32() {
            object obj = GetResourceManager().GetObject("ResourceBitmap32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap33() {
            object obj = GetResourceManager().GetObject("ResourceBitmap33", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap GetResourceBitmap34() {
            object obj = GetResourceManager().GetObject("ResourceBitmap34", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
