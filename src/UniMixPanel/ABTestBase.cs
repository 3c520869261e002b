/*
 * Base for A/B test behaviours. Setting ActivateTest flips a private flag and, only when the value
 * really changes, logs the cohort name and calls the virtual OnTestStart or OnTestEnd hook that
 * subclasses override.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UniMixPanel
{
    [AddComponentMenu("UniMixPanel/ABTestBase")]
    public class ABTestBase : MonoBehaviour
    {
        // assets for each cohorts
        public Cohort cohort;

        //EDITOR
        public bool ActivateTest
        {
            get
            {
                return activateTest;
            }
            set
            {
                // Assigning the value it already holds is ignored, so a fresh instance set to
                // false runs no end hook, and a hook never runs twice in a row for the same state.
                if (activateTest != value)
                {
                    activateTest = value;
                    if (activateTest) StartTest(); else EndTest();

                }
            }
        }

        #region protected methods
        protected virtual void OnTestStart()
        {

        }

        protected virtual void OnTestEnd()
        {

        }
        #endregion
        //PRIVATE METHODS
        private void StartTest()
        {
            Debug.Log("ABTestBase : StartTest | cohortName = " + cohort.cohortName + " | objectName : " + this.name);
            OnTestStart();
        }

        private void EndTest()
        {
            Debug.Log("ABTestBase : TestEnd | cohortName = " + cohort.cohortName + " | objectName : " + this.name);
            OnTestEnd();
        }

        //FIELDS
        bool activateTest;
    }
}
