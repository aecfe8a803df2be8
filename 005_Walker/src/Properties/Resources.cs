/*
 * Looks up bitmaps and byte arrays embedded in the assembly's resource file by fixed string keys.
 * Every accessor, whether a numbered Get method or a named property, calls GetResourceManager,
 * which creates one ResourceManager on first use and reuses it afterwards. The accessor then
 * passes its key and resourceCulture to GetObject and casts the result to the declared type. No
 * other state is shared, and the accessors can be called in any order.
 */
namespace Owl.Walker.Properties
{
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class Resources {
        
        /// <summary>
        /// Created lazily by GetResourceManager and then kept for the life of the process; it stays
        /// null until the first accessor runs.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Nothing in this class assigns this field, so it stays null, and
        /// ResourceManager.GetObject then resolves each key against the current thread's UI
        /// culture, falling back to the neutral resources.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so an instance carries no state of its own; the constructor is
        /// internal and does nothing.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static global::System.Resources.ResourceManager GetResourceManager() {
            // Only the first call takes this branch. Once the manager is stored, later calls go
            // straight to the return and share the same instance.
            if (object.ReferenceEquals(resourceMan, null)) {
                // The base name must match the embedded .resources name in the assembly that
                // defines this class; if no resource set by that name can be found, GetObject
                // throws MissingManifestResourceException instead of returning null.
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Owl.Walker.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }

        /// <summary>
        /// Every accessor below follows this pattern. GetObject returns null for an unknown key,
        /// and casting null yields null, so a missing image reaches the caller as null. An entry of
        /// some other type throws InvalidCastException at the cast.
        /// </summary>
        internal static System.Drawing.Bitmap GetResourceBitmap01() {
            object obj = GetResourceManager().GetObject("iGroundOff", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        /// Same lookup as the bitmap accessors, but cast to byte[]. This class does not parse the
        /// bytes; interpreting them is left to the caller.
        /// </summary>
        internal static byte[] GetResourceBytes01() {
            object obj = GetResourceManager().GetObject("shaders_fha_surround", resourceCulture);
            return ((byte[])(obj));
        }

        /// <summary>
        /// The number in each method name only orders the methods and does not index the resource
        /// table: method 01 reads "iGroundOff" and 02 reads "3dUndoOff". To find an image, read the
        /// key string, not the number.
        /// </summary>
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

        /// <summary>
        /// Keys are matched case-sensitively because IgnoreCase is left at its default of false, so
        /// this literal must match the resource entry's name exactly.
        /// </summary>
        internal static System.Drawing.Bitmap GetResourceBitmap23() {
            object obj = GetResourceManager().GetObject("g_code_001", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        /// From here on, several keys repeat the method's own name ("ResourceBitmap24" for
        /// GetResourceBitmap24), while earlier methods used other key strings; both forms are plain
        /// lookups by string.
        /// </summary>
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

        /// <summary>
        /// This byte[] accessor sits among the bitmap methods but has its own counter, so it is
        /// number 02 after GetResourceBytes01, whatever the bitmap numbers around it.
        /// </summary>
        internal static byte[] GetResourceBytes02() {
            object obj = GetResourceManager().GetObject("GRAPH00_jvs", resourceCulture);
            return ((byte[])(obj));
        }

        /// <summary>
        /// Bitmap numbering resumes at 30 after the byte accessor, which shows that the bitmap and
        /// byte counters are independent of each other.
        /// </summary>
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

        /// <summary>
        /// The named properties from here on perform the same lookup as the Get methods. Each
        /// getter calls GetObject on every read and has no backing field, and each property name
        /// matches its key string.
        /// </summary>
        internal static System.Drawing.Bitmap PointCloud_On {
            get {
                object obj = GetResourceManager().GetObject("PointCloud_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// On and Off images are separate entries looked up independently, so one can exist while
        /// the other is missing and comes back as null.
        /// </summary>
        internal static System.Drawing.Bitmap PointCloud_Off {
            get {
                object obj = GetResourceManager().GetObject("PointCloud_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ground_On {
            get {
                object obj = GetResourceManager().GetObject("Ground_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ground_Off {
            get {
                object obj = GetResourceManager().GetObject("Ground_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriLine_On {
            get {
                object obj = GetResourceManager().GetObject("HosoriLine_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriLine_Off {
            get {
                object obj = GetResourceManager().GetObject("HosoriLine_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriCircle_On {
            get {
                object obj = GetResourceManager().GetObject("HosoriCircle_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriCircle_Off {
            get {
                object obj = GetResourceManager().GetObject("HosoriCircle_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriReverse_On {
            get {
                object obj = GetResourceManager().GetObject("HosoriReverse_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriReverse_Off {
            get {
                object obj = GetResourceManager().GetObject("HosoriReverse_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriFaceCenter_On {
            get {
                object obj = GetResourceManager().GetObject("HosoriFaceCenter_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HosoriFaceCenter_Off {
            get {
                object obj = GetResourceManager().GetObject("HosoriFaceCenter_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScanPos_On {
            get {
                object obj = GetResourceManager().GetObject("ScanPos_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScanPos_Off {
            get {
                object obj = GetResourceManager().GetObject("ScanPos_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScanPosConnectLine_On {
            get {
                object obj = GetResourceManager().GetObject("ScanPosConnectLine_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScanPosConnectLine_Off {
            get {
                object obj = GetResourceManager().GetObject("ScanPosConnectLine_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ClipMode_On {
            get {
                object obj = GetResourceManager().GetObject("ClipMode_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ClipMode_Off {
            get {
                object obj = GetResourceManager().GetObject("ClipMode_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AlongGround_On {
            get {
                object obj = GetResourceManager().GetObject("AlongGround_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AlongGround_Off {
            get {
                object obj = GetResourceManager().GetObject("AlongGround_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WalkAndTurn_On {
            get {
                object obj = GetResourceManager().GetObject("WalkAndTurn_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WalkAndTurn_Off {
            get {
                object obj = GetResourceManager().GetObject("WalkAndTurn_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// The Play, Pause and Stop images are three independent keys, each fetched in its own
        /// call; nothing in this class ties them together.
        /// </summary>
        internal static System.Drawing.Bitmap WalkThrough_Play {
            get {
                object obj = GetResourceManager().GetObject("WalkThrough_Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WalkThrough_Pause {
            get {
                object obj = GetResourceManager().GetObject("WalkThrough_Pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WalkThrough_Stop {
            get {
                object obj = GetResourceManager().GetObject("WalkThrough_Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap yogosen {
            get {
                object obj = GetResourceManager().GetObject("yogosen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// C# identifiers cannot begin with a digit, so this property is named _1up while the key
        /// passed to GetObject is "1up" without the underscore; _2up, _1down and _2down below
        /// follow the same rule.
        /// </summary>
        internal static System.Drawing.Bitmap _1up {
            get {
                object obj = GetResourceManager().GetObject("1up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _2up {
            get {
                object obj = GetResourceManager().GetObject("2up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1down {
            get {
                object obj = GetResourceManager().GetObject("1down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// This is the last accessor. Nothing in this class enumerates the resource file, so a new
        /// image added there can only be reached after a property or method with its key is added
        /// here.
        /// </summary>
        internal static System.Drawing.Bitmap _2down {
            get {
                object obj = GetResourceManager().GetObject("2down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
