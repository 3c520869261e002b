/*
 * Binds a UI Toggle to an A/B test. The label comes from a template with XXX replaced by the
 * cohort name, the toggle starts from the test's state, and user changes are written back to
 * ActivateTest.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace UniMixPanel
{
    [ExecuteInEditMode]
    [AddComponentMenu("UniMixPanel/ABTest_ToggleActivation")]
    public class ABTest_ToggleActivation : MonoBehaviour
    {
        public ABTestBase abTest;
        public Text label;
        public string labelText = "Enable XXX";


        //PROPERTIES
        public Toggle Button
        {
            get
            {
                return button;
            }
        }

        //MONOBEHAVIOUR
        void Awake()
        {
            // This runs before the play-mode check, so with ExecuteInEditMode the label also
            // refreshes in the editor, while the toggle wiring below happens only in play mode.
            UpdateLabel();

            //RUNTIME ONLY
            if (!Application.isPlaying) return;

            button = GetComponent<Toggle>();
            button.isOn = abTest.ActivateTest;
            button.onValueChanged.AddListener(OnValueChange);
        }

        void OnDestroy()
        {
            if (button != null)
                button.onValueChanged.RemoveListener(OnValueChange);
        }

        //PRIVATE METHODS
        void UpdateLabel()
        {

            label.text = labelText.Replace("XXX", abTest.cohort.cohortName);
        }

        private void OnValueChange(bool value)
        {
            abTest.ActivateTest = value;
        }

        //FIELDS
        Toggle button;
    }
}
