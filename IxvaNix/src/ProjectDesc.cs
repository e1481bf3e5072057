/*
 * Holds the current project's type, identity, state, censor phase and whether uploads should
 * include drawings from every phase; isFirstCensor is derived from the phase ID.
 */
namespace IxvaNix
{
    class ProjectDesc
    {
        public ProjectType PrjType
        {
            set;
            get;
        }

        public string strPrjState
        {
            set;
            get;
        }

        public string strPrjID
        {
            set;
            get;
        }

        public string strPrjGuid
        {
            set;
            get;
        }

        public string strPrjName
        {
            set;
            get;
        }

        public string strCensorPhaseID
        {
            set;
            get;
        }

        public string strCensorPhase
        {
            set;
            get;
        }

        public bool isFirstCensor
        {
            get
            {
                // True only for the phase ID "1"; after Reset the ID is empty, so this is false.
                return strCensorPhaseID == "1";
            }
        }

        public bool isNeedAllDrawings
        {
            set;
            get;
        }

        /// <summary>
        /// Only the ID, name, phase ID, phase and state are reset; PrjType, strPrjGuid and
        /// isNeedAllDrawings keep their values.
        /// </summary>
        public void Reset()
        {
            strPrjID = string.Empty;
            strPrjName = string.Empty;
            strCensorPhaseID = string.Empty;
            strCensorPhase = string.Empty;
            strPrjState = "0";
        }

    }
    
}
