/*
 * Checks for a HASP key through the Aladdin.HASP library and reports which product feature IDs the
 * key holds. GetFeatureID runs the usual sequence. It builds a checker with the flag set, then
 * calls Login to open a session on the default feature. Next it calls GetFeatureData to fetch and
 * deserialize the key's info XML for the given product IDs, and finally it calls Logout. Logout
 * works on the Hasp object that Login stores, so a Login that got past the flag check must come
 * first.
 */
using System.Linq;
using System.Windows.Forms;
using Aladdin.HASP;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace OWLLicenseChecker
{
    public partial class LicenseChecker
    {
        /// <summary>
        /// When false, Login returns false at once and never creates _hasp. Only the constructor
        /// sets this flag.
        /// </summary>
        private bool _loggedIn = false;
        private Hasp _hasp;

        public LicenseChecker(bool loggedIn)
        {
            _loggedIn = loggedIn;
        }

        #region Public methods
        /// <summary>
        /// Provjerava postojanje free-user ključa na lokalnom računalu
        /// </summary>
        public bool Login()
        {
            return Login(true);
        }

        /// <summary>
        /// Provjerava postojanje free-user ključa na lokalnom računalu
        /// </summary>
        /// <param name="showErrorMessage">Pokaži error poruku ukoliko je greška</param>
        public bool Login(bool showErrorMessage)
        {
            //Provjeri logiranje, vrati false ukoliko ne uspije
            if (!_loggedIn)
                return false;

            //Logiraj u dongle, obradi errore ako treba

            //Dohvati free user feature
            HaspFeature feature = HaspFeature.Default;

            //Pokušaj se logirati na dongle
            _hasp = new Hasp(feature);
            // Every status other than StatusOk is handled the same way, as a missing key.
            HaspStatus status = _hasp.Login(_vendorCode);

            switch(status)
            {
                case HaspStatus.StatusOk:
                    //u redu
                    return true;
                default:
                    if (showErrorMessage)
                        MessageBox.Show(Strings.CANNOT_FIND_KEY, Strings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
            }
        }

        /// <summary>
        /// Dohvati xml sa feature statusima
        /// </summary>
        public FeatureItems GetFeatureData(string[] productID)
        {
            string xmlInfo = null;
            
            //Dohvat statusa
            string scope = BuildScope(productID);

            // GetInfo is a static call, so it does not use the session opened by Login. On failure
            // the error box is always shown here, unlike in Login, and the method returns null.
            HaspStatus status = Hasp.GetInfo(scope, _infoFormat, _vendorCode, ref xmlInfo);
            if (status != HaspStatus.StatusOk)
            {
                MessageBox.Show(Strings.CANNOT_FIND_KEY + " " + status, Strings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return null;
            }

            //Deserijalizacija soma u XML objekt
            XmlSerializer serializer = new XmlSerializer(typeof(FeatureItems));
            XmlReader reader = null;
            object obj = null;

            StringReader rdr = new StringReader(xmlInfo);
            reader = XmlReader.Create(rdr);

            // If the XML root is not the info element that FeatureItems maps, obj stays null and
            // the method returns null instead of throwing.
            if (serializer.CanDeserialize(reader))
                obj = serializer.Deserialize(reader);

            reader.Close();
            rdr.Close();

            return obj as FeatureItems;
        }

        /// <summary>
        /// Dohvata ID iz ID liste, koji je dostupan
        /// </summary>
        public static int GetFeatureID(string[] productID, bool showErrorMessage = false)
        {
            FeatureItems featureItems;
            LicenseChecker checker = new LicenseChecker(true);
            
            // The value -1 stands for every failure: a refused login, no feature data, or an empty
            // feature list.
            int currentResult = -1;

            if (!checker.Login(showErrorMessage))
                return -1;

            featureItems = checker.GetFeatureData(productID);

            // The last feature in the list decides the result. For features with IDs 10, 20 and
            // 30, the method returns 30.
            if (featureItems != null && featureItems.FeatureList.Count > 0)
                currentResult = featureItems.FeatureList[featureItems.FeatureList.Count - 1].ID;

            checker.Logout();
            return currentResult;
        }

        public HaspStatus Logout()
        {
            // _hasp is only assigned in Login after the flag check, so Logout needs such a call
            // beforehand.
            HaspStatus retVal = _hasp.Logout();

            return retVal;
        }

        #endregion

        #region Private methods
        private static string BuildScope(string[] productIDs)
        {
            // Each product ID is wrapped in product markers and appended in array order inside the
            // scope markers. An empty array gives just the start and end markers.
            string scope = "SCOPE_START_PLACEHOLDER";

            for (int i = 0; i < productIDs.Length; i++)
                scope = string.Concat(scope, "PRODUCT_START_PLACEHOLDER", productIDs[i], "PRODUCT_END_PLACEHOLDER");

            scope = scope + "SCOPE_END_PLACEHOLDER";

            return scope;
        }
        #endregion

        private static string _vendorCode = "VENDOR_CODE_PLACEHOLDER";
        private static string _infoFormat = "INFO_FORMAT_PLACEHOLDER";
    }
}
