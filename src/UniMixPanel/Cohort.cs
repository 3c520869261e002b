using UnityEngine;

namespace UniMixPanel
{
    /// <summary>
    /// Each behaviour link with an ABTest need to have a Cohort reference. cohortName need to be the same than defines for the cohort in AB test
    /// </summary>
    [System.Serializable]
    public class Cohort
    {
        /// <summary>
        /// Cohort name need be unique and strictly equal in the mixpanel AB test declaration
        /// </summary>
        public string cohortName;

        /// <summary>
        /// Read through IsCohortSelectionForced, which logs on each read.
        /// </summary>
        public bool editor_forceCohortSelection;

        /// <summary>
        /// inCohortProbability is the probability to have a user in this cohort, at the first AB test evaluation (first opening app), immediatly after player resolves the consent of data collection
        /// <para></para>
        /// (between 0 and 1)
        /// </summary>
        [SerializeField] float inCohortProbability = 0.05f;

        /// <summary>
        /// Returned instead of inCohortProbability when GetInCohortProbability is called with debug
        /// true.
        /// </summary>
        [SerializeField] float debug_inCohortProbability = 0.5f;

        //PROPERTIES
        public bool IsCohortSelectionForced
        {
            get
            {
                // Logs on every access, including polling.
                Debug.Log("Cohort : IsCohortSelectionForced = " + editor_forceCohortSelection);
                return editor_forceCohortSelection;
            }
        }
        //PUBLIC METHODS
        public float GetInCohortProbability(bool debug)
        {
            float res;
            // Defaults are 0.05 normally and 0.5 in debug. Neither value is clamped to the 0 to 1
            // range here.
            if (debug) res = debug_inCohortProbability; else res = inCohortProbability;
            Debug.Log("MixPanelManager : Cohort : " + cohortName + " : inCohortProbability = " + res);
            return res;
        }
    }
}
