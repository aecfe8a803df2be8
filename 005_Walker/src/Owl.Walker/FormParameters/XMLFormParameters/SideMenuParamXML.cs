using System.Xml.Serialization;
using System.Windows.Forms;

using Owl.Walker.MessagingModule;

namespace Owl.Walker.FormParameters
{
    [XmlRoot("Parameters")]
    public class SideMenuParameters
    {
        private float contourStep;
        private float farClip;
        private bool walkThroughAlongGroundModeFlag;
        private bool walkAndTurnWalkThroughModeFlag;
        private int walkThroughTypeIndex;
        private int walkThroughSpeedIndex;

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
        
    }

    public static class SideMenuParamXML
    {
        static string walkerSideMenuFileName = Owl.Walker.MessagingModule.Legend.Parameters_SideMenuFileName;

        public static SideMenuParameters SetSideMenuParameters ()
        {
            SideMenuParameters  returnedParams;
            returnedParams = SideMenuParamXML.SetInitialParameters ();

            SideMenuParameters sideMenuParameters = ParametersXML.SetParameters<SideMenuParameters> (walkerSideMenuFileName, returnedParams);

            return sideMenuParameters;
        }

        public static void UpdateParametersFile (SideMenuParameters sideMenuParameters)
        {
            ParametersXML.WriteParametersFile<SideMenuParameters>(walkerSideMenuFileName, sideMenuParameters);
        }

        public static SideMenuParameters SetInitialParameters ()
        {
            SideMenuParameters sideMenuParameters = new SideMenuParameters ();

            sideMenuParameters.ContourStep = 3;
            sideMenuParameters.FarClip = 18;
            sideMenuParameters.WalkThroughAlongGroundFlag = false;
            sideMenuParameters.WalkAndTurnWalkThroughFlag = false;
            sideMenuParameters.WalkThroughType = 0;
            sideMenuParameters.WalkThroughSpeedIndex = 16;

            return sideMenuParameters;
        }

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
}
