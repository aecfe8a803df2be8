/*
 * Carries a file path and a step number for the SetPcdfileInfo calls; fields not set by a
 * constructor keep an empty path and step 0.
 */
using System;

namespace OwlMessaging
{
    public class WalkerMessageInfo
    {



        public WalkerMessageInfo()
        {
        }

        public WalkerMessageInfo(String pcdFilePath)
        {
            PcdFilePath = pcdFilePath;
            // Set explicitly, giving the same value the parameterless constructor leaves in place.
            PcdStep = 0;
        }

        public WalkerMessageInfo(String pcdFilePath, int pcdStep)
        {
            PcdFilePath = pcdFilePath;
            PcdStep = pcdStep;
        }

        private String _pcdFilePath = String.Empty;
        public String PcdFilePath
        {
            get { return _pcdFilePath; }
            set { _pcdFilePath = value; }
        }

        private int _pcdStep;
        public int PcdStep
        {
            get { return _pcdStep; }
            set { _pcdStep = value; }
        }
    }
}
