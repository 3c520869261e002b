/*
 * Reports play milestones, ad clicks and store purchases to Tenjin, fetching the SDK instance for
 * the active API key on every call. OnStart connects and subscribes to the MoPub banner and
 * interstitial click events and to the purchase delivery event, and OnApplicationPause reconnects
 * on resume. OnGameOver adds one to a play counter kept in PlayerPrefs and sends an event only
 * when the new count is listed in gamePlayedCountToTrack. Purchases are sent as transactions only
 * when the receipt's Payload JSON holds a signature.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;

namespace UniTenjin {
    [AddComponentMenu("UniTenjin/TenjinManager")]
    public class TenjinManager : GameFramework.GameBehaviour {
        /// <summary>
        /// PlayerPrefs key of the play counter; renaming it makes existing installs count again
        /// from zero.
        /// </summary>
        private static string gamePlayedCount_keySave = "TenjinManager_GamePlayedCount";

        public string apiKey;
        public bool useTestKey;
        public string apiKey_test = "YOUR_TENJIN_TEST_API_KEY";
        /// <summary>
        /// Compared with the count after the increment, so the second game over stores 2 and sends
        /// "2_games_played".
        /// </summary>
        public List<int> gamePlayedCountToTrack = new List<int>{ 2, 10, 100, 1000 };

        /// <summary>
        /// Read on each use, so toggling useTestKey changes the key for later connects and events.
        /// </summary>
        private string ApiKey {
            get {
                if (useTestKey) {
                    return apiKey_test;
                } else {
                    return apiKey;
                }
            }
        }

        private int GamePlayedCount {
            get {
                // Returns 0 when nothing is stored yet, so the first game over stores 1.
                return PlayerPrefs.GetInt(gamePlayedCount_keySave, 0);
            }
            set {
                PlayerPrefs.SetInt(gamePlayedCount_keySave, value);
            }
        }

        protected override void OnGameOver() {
            int newGamePlayedCount = GamePlayedCount + 1;

            // The count is saved before the check, so it advances even when no event is sent.
            GamePlayedCount = newGamePlayedCount;

            if (gamePlayedCountToTrack.Contains(newGamePlayedCount)) {
                SendEvent("" + newGamePlayedCount + "_games_played");
            }
        }

        protected override void OnStart() {
            Connect();

            //Banner
            MoPubManager.onAdClickedEvent += OnAdClicked;

            //Interstitial
            MoPubManager.onInterstitialClickedEvent += OnInterstitialClicked;

            //Purchase
            UniPurchase.PurchaseManager.onProductDelivery += OnProductDelivery;
        }

        /// <summary>
        /// Only the purchase handler is unsubscribed here.
        /// </summary>
        protected override void OnStartEnd() {
            UniPurchase.PurchaseManager.onProductDelivery -= OnProductDelivery;
        }

        /// <summary>
        /// Unity passes true when pausing and false when resuming; only a resume reconnects.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus) {
            if (pauseStatus) {
                return;
            }

            Connect();
        }

        private void Connect() {
            Debug.Log("TenjinManager : Connect");
            Tenjin.getInstance(ApiKey).Connect();
        }

        private void OnAdClicked(string adUnitId) {
            Debug.Log("TenjinManager : OnAdClicked : " + adUnitId);
            SendEvent("ad_clicked");
        }

        private void OnInterstitialClicked(string adUnitId) {
            Debug.Log("TenjinManager : OnInterstitialClicked : " + adUnitId);
            SendEvent("ad_clicked");
        }

        private void SendEvent(string name) {
            Debug.Log("TenjinManager : SendEvent : " + name);
            Tenjin.getInstance(ApiKey).SendEvent(name);
        }

        private void OnProductDelivery(Product product) {
            Debug.Log("TenjinManager : OnProductDelivery : product = " + product + " | receipt = " + product.receipt);

            //receipt
            string receipt = product.receipt;

            // The store receipt is parsed as a JSON object; a null result skips the purchase.
            var receipt_data = (Dictionary<string, object>) MiniJSON.Json.Deserialize(receipt);
            if (receipt_data != null) {
                // The Payload value is itself a JSON string and is parsed again below.
                string payload = (string)receipt_data["Payload"];

                var payload_data = (Dictionary<string, object>) MiniJSON.Json.Deserialize(payload);

                object signature;
                // Without a signature field in the payload, nothing is sent.
                if (payload_data != null && payload_data.TryGetValue("signature", out signature)) {
                    // Each delivery is reported as a quantity of 1 with no transaction id, and the
                    // decimal localized price is converted to double.
                    CompletedPurchase(
                        product.definition.id,
                        product.metadata.isoCurrencyCode,
                        1,
                        (double)product.metadata.localizedPrice,
                        null,
                        receipt,
                        (string)signature
                    );
                }
            }
        }

        private void CompletedPurchase(
            string productId,
            string currencyCode,
            int quantity,
            double unitPrice,
            string transactionId,
            string receipt,
            string signature
        ) {
            Debug.Log(
                "TenjinManager : CompletedPurchase : " +
                "| productId = " + productId +
                " | currencyCode = " + currencyCode +
                " | quantity = " + quantity +
                " | unitPrice = " + unitPrice +
                " | transactionId = " + transactionId +
                " | receipt = " + receipt +
                " | signature = " + signature
            );

            Tenjin.getInstance(ApiKey).Transaction(
                productId,
                currencyCode,
                quantity,
                unitPrice,
                transactionId,
                receipt,
                signature
            );
        }
    }
}
