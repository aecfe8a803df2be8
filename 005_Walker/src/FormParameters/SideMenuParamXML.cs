/*
 * Holds the side-menu settings as an XML-serializable object, with default values, a count check
 * and a static cache built on top. SideMenuParameters maps each property to a named element under
 * a Parameters root. SideMenuParamXML builds a default instance and hands it, with a file name
 * taken from Legend, to ParametersXML. SideMenuParametersFile keeps the last read or written
 * instance in a static field. Its getters and setters act on whatever instance the caller passes,
 * which may or may not be that cached one.
 */
using System.Xml.Serialization;
using System.Windows.Forms;

using Owl.Walker.MessagingModule;

namespace Owl.Walker.FormParameters
{
    /// <summary>
    /// The serialized root is named Parameters, and each property is stored under the element name
    /// in its XmlElement attribute, so changing one of those names changes the element the
    /// serializer reads and writes.
    /// </summary>
    [XmlRoot("Parameters")]
    public class SideMenuParameters
    {
        private float contourStep;
        private float farClip;
        private bool walkThroughAlongGroundModeFlag;
        private bool walkAndTurnWalkThroughModeFlag;
        private int walkThroughTypeIndex;
        private int walkThroughSpeedIndex;
        private float walkThroughRadius;

        [XmlElement("ContourStep")]
        public float ContourStep 
        { 
            get { return contourStep; } 
            set { contourStep = value; } 
        }

        [XmlElement("FarClip")]
        public float FarClip 
        { 
            get { return farClip; }
            set { farClip = value; }
        }

        [XmlElement("WalkThroughAlongGroundFlag")]
        public bool WalkThroughAlongGroundFlag 
        { 
            get { return walkThroughAlongGroundModeFlag; }
            set { walkThroughAlongGroundModeFlag = value; }
        }

        [XmlElement("WalkAndTurnWalkThroughFlag")]
        public bool WalkAndTurnWalkThroughFlag 
        { 
            get { return walkAndTurnWalkThroughModeFlag; }
            set { walkAndTurnWalkThroughModeFlag = value; }
        }

        /// <summary>
        /// The element name is WalkThroughType, but the property returns the index field, and
        /// SideMenuParametersFile exposes it as WalkThroughTypeIndex.
        /// </summary>
        [XmlElement("WalkThroughType")]
        public int WalkThroughType 
        { 
            get { return walkThroughTypeIndex; }
            set { walkThroughTypeIndex = value; }
        }

        [XmlElement("WalkThroughSpeedIndex")]
        public int WalkThroughSpeedIndex 
        { 
            get { return walkThroughSpeedIndex; }
            set { walkThroughSpeedIndex = value; }
        }

        [XmlElement("WalkThroughRadius")]
        public float WalkThroughRadius 
        { 
            get { return walkThroughRadius; }
            set { walkThroughRadius = value; }
        }
        
    }

    public static class SideMenuParamXML
    {
        /// <summary>
        /// The name is read once from Legend when the class is first used, and both the read path
        /// and the write path use it.
        /// </summary>
        static string walkerSideMenuFileName = Owl.Walker.MessagingModule.Legend.Parameters_SideMenuFileName;

        /// <summary>
        /// Builds the defaults first and passes them, together with the file name, as arguments to
        /// ParametersXML.SetParameters. The caller gets whatever instance that call returns.
        /// </summary>
        public static SideMenuParameters SetSideMenuParameters ()
        {
            SideMenuParameters  returnedParams;
            returnedParams = SideMenuParamXML.SetInitialParameters ();

            SideMenuParameters sideMenuParameters = ParametersXML.SetParameters<SideMenuParameters> (walkerSideMenuFileName, returnedParams);

            return sideMenuParameters;
        }

        public static void UpdateParametersFile (SideMenuParameters sideMenuParameters)
        {
            // Uses the same file name as SetSideMenuParameters, so the loading and writing calls
            // refer to one file.
            ParametersXML.WriteParametersFile<SideMenuParameters>(walkerSideMenuFileName, sideMenuParameters);
        }

        /// <summary>
        /// Builds a new instance on every call, so a caller that edits the result does not change
        /// the defaults that later calls return.
        /// </summary>
        public static SideMenuParameters SetInitialParameters ()
        {
            SideMenuParameters sideMenuParameters = new SideMenuParameters ();

            sideMenuParameters.ContourStep = 3;
            sideMenuParameters.FarClip = 18;
            sideMenuParameters.WalkThroughAlongGroundFlag = false;
            sideMenuParameters.WalkAndTurnWalkThroughFlag = false;
            sideMenuParameters.WalkThroughType = 0;
            sideMenuParameters.WalkThroughSpeedIndex = 16;
            sideMenuParameters.WalkThroughRadius = 5;

            return sideMenuParameters;
        }

        /// <summary>
        /// Compares num with the length of the array that ParametersXML.GetNumParameters returns
        /// for a fresh default-constructed instance. For example, num 6 against an array of length
        /// 7 shows a message box and returns false, and equal values return true.
        /// </summary>
        public static bool CheckEqualToNumSideMenuParameters (int num)
        {
            int numSideMenuParameter = 0;
            FormParameters.SideMenuParameters sideMenuParam = new FormParameters.SideMenuParameters ();

            numSideMenuParameter = ParametersXML.GetNumParameters (sideMenuParam).Length;

            if (num != numSideMenuParameter) {
                MessageBox.Show("プログラム開発者へ報告してください。");
                return false;
            } else {
                return true;
            }
        }
    }

    /// <summary>
    ///   画面横メニュー の設定値ファイル を読み書きし、設定値を取り出す/設定する クラス
    /// </summary>
    public static class SideMenuParametersFile
    {
        /// <summary>
        /// Stays null until ReadParameters or WriteParameters runs, so GetParameters returns null
        /// before either of them.
        /// </summary>
        static SideMenuParameters sideMenuParameters;

        /// <summary>
        /// Replaces the cache with a new result on every call, which drops any unsaved edits made
        /// to the previous instance.
        /// </summary>
        public static SideMenuParameters ReadParameters ()
        {
            sideMenuParameters = SideMenuParamXML.SetSideMenuParameters ();
            return sideMenuParameters;
        }

        public static SideMenuParameters GetParameters ()
        {
            // Does no loading of its own and only returns the cached reference.
            return sideMenuParameters;
        }

        public static void WriteParameters (SideMenuParameters parameters)
        {
            // The cache is assigned before the write call, so GetParameters returns this instance
            // even if UpdateParametersFile throws.
            sideMenuParameters = parameters;
            SideMenuParamXML.UpdateParametersFile (parameters);
        }

        public static SideMenuParameters NewParameters ()
        {
            // Returns fresh defaults without touching the cache or the file.
            return SideMenuParamXML.SetInitialParameters ();
        }

        /// <summary>
        /// These accessors read from the instance passed in, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static float WalkThroughRadius (SideMenuParameters parameters) { return parameters.WalkThroughRadius; }
        public static float FarClip (SideMenuParameters parameters) { return parameters.FarClip; }
        public static bool WalkThroughAlongGroundFlag (SideMenuParameters parameters) { return parameters.WalkThroughAlongGroundFlag; }
        public static bool WalkAndTurnWalkThroughFlag (SideMenuParameters parameters) { return parameters.WalkAndTurnWalkThroughFlag; }
        public static int WalkThroughTypeIndex (SideMenuParameters parameters) { return parameters.WalkThroughType; }
        public static int SpeedIndex (SideMenuParameters parameters) { return parameters.WalkThroughSpeedIndex; }

        /// <summary>
        /// These setters change only the passed object in memory, and nothing reaches the file
        /// until that object is given to WriteParameters.
        /// </summary>
        public static void SetWalkThroughRadius (SideMenuParameters parameters, float value) { parameters.WalkThroughRadius = value; }
        public static void SetFarClip (SideMenuParameters parameters, float value) { parameters.FarClip = value; }
        public static void SetWalkThroughAlongGroundFlag (SideMenuParameters parameters, bool value) { parameters.WalkThroughAlongGroundFlag = value; }
        public static void SetWalkAndTurnWalkThroughFlag (SideMenuParameters parameters, bool value) { parameters.WalkAndTurnWalkThroughFlag = value; }
        public static void SetWalkThroughTypeIndex (SideMenuParameters parameters, int value) { parameters.WalkThroughType = value; }
        public static void SetSpeedIndex (SideMenuParameters parameters, int value) { parameters.WalkThroughSpeedIndex = value; }
    }
}
