/*
 * Groups A/B tests: activating or deactivating this test sets ActivateTest to the same value on
 * each listed test, and each setter skips any test that already holds that value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UniMixPanel
{
    [AddComponentMenu("UniMixPanel/ABTestUnion")]
    public class ABTestUnion : ABTestBase
    {

        // ab tests activate when this one will activate
        public List<ABTestBase> abTests;


        //ABTESTBASE
        protected override void OnTestStart()
        {
            foreach (var abTest in abTests)
            {
                abTest.ActivateTest = true;
            }
        }

        protected override void OnTestEnd()
        {
            foreach (var abTest in abTests)
            {
                abTest.ActivateTest = false;
            }
        }

    }
}
