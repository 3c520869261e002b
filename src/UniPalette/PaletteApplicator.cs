using UnityEngine;
using UnityEngine.UI;

namespace UniPalette
{
    /// <summary>
    /// Base for components that recolour something on palette change. Subclasses override the On*
    /// hooks because this class already uses the Unity messages.
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("UniPalette/PaletteApplicatorBase")]
    public class PaletteApplicatorBase : MonoBehaviour
    {
        //MONOBEHAVIOUR
        void Awake()
        {
            // awaken makes setup run once, and OnDestroy uses it to decide what to undo.
            if (awaken) return;
            // Registers only in play mode, and PaletteManager.Instance must already be set. In
            // edit mode colours are applied only from Start.
            if (Application.isPlaying)
            {
                Register();
            }
            OnAwake();
            awaken = true;
        }

        void Start()
        {
            if (started) return;
            // OnStart must not rely on the palette already being applied. NotifyPaletteChange runs
            // after it.
            OnStart();
            started = true;

            // Applies the current palette on Start, so objects created after a palette switch
            // still get the active colours.
            NotifyPaletteChange();
        }

        void OnDestroy()
        {
            // Teardown mirrors setup in reverse: the Start hooks end first, then unregistering and
            // the Awake hooks.
            if (started)
            {
                OnStartEnd();
                started = false;
            }

            if (awaken)
            {
                Unregister();
                OnAwakeEnd();
                awaken = false;
            }
        }

        //PUBLIC METHODS

        public void NotifyPaletteChange()
        {
            OnPaletteChange();
        }

        //PROTECTED METHODS
        protected virtual void OnPaletteChange()
        {

        }

        /// <summary>
        /// I cannot call it Awake() because PaletteApplicator is attached on a manager that already call it
        /// </summary>
        protected virtual void OnAwake()
        {

        }

        /// <summary>
        /// I cannot call it OnDestroy() because PaletteApplicator is attached to a manager that already call it
        /// </summary>
        protected virtual void OnAwakeEnd()
        {

        }


        /// <summary>
        /// I cannot call it Start() because PaletteApplicator is attached to a manager that already call it
        /// </summary>
        protected virtual void OnStart()
        {

        }

        /// <summary>
        /// I cannot call it OnDestroy() because PaletteApplicator is attached to a manager that already call it
        /// </summary>
        protected virtual void OnStartEnd()
        {

        }

        //PRIVATE METHODS

        /// <summary>
        /// Register in PaletteManager
        /// </summary>
        private void Register()
        {
            // The flag keeps one entry per applicator, because the manager's list accepts
            // duplicates.
            if (registered) return;
            PaletteManager.Instance.Register(this);
            registered = true;
        }

        /// <summary>
        /// Unregister in PaletteManager
        /// </summary>
        private void Unregister()
        {
            if (!registered) return;
            // The manager may already be gone, e.g. on scene unload. registered is cleared either
            // way.
            if (PaletteManager.Instance != null)
            {
                PaletteManager.Instance.Unregister(this);
            }
            registered = false;

        }

        //FIELDS
        bool awaken;
        bool started;
        private bool registered;
    }

    /// <summary>
    /// Base for applicators that use one named colour.
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("UniPalette/PaletteApplicatorBase_OneColor")]
    public class PaletteApplicatorBase_OneColor : PaletteApplicatorBase
    {
        /// <summary>
        /// Looked up in the active palette on each change. An unknown name gives white.
        /// </summary>
        public string colorName;
    }


    [AddComponentMenu("UniPalette/PaletteApplicator_CameraBackgroundColor")]
    public class PaletteApplicator_CameraBackgroundColor : PaletteApplicatorBase_OneColor
    {
        Camera cameraComponent;

        protected override void OnPaletteChange()
        {
            // Fetched on first use. The GameObject must carry a Camera.
            if (cameraComponent == null)
                cameraComponent = GetComponent<Camera>();


            cameraComponent.backgroundColor = PaletteManager.Instance.Palette.GetColor(colorName);


        }
    }

    [AddComponentMenu("UniPalette/PaletteApplicator_ImageColor")]
    public class PaletteApplicator_ImageColor : PaletteApplicatorBase_OneColor
    {

        Image image;

        protected override void OnPaletteChange()
        {
            // Fetched on first use. The GameObject must carry an Image.
            if (image == null)
                image = GetComponent<Image>();


            image.color = PaletteManager.Instance.Palette.GetColor(colorName);


        }
    }

    [AddComponentMenu("UniPalette/PaletteApplicator_ParticleSystemStartColor")]
    public class PaletteApplicator_ParticleSystemStartColor : PaletteApplicatorBase_OneColor
    {

        ParticleSystem particleSystemComponent;

        protected override void OnPaletteChange()
        {
            if (particleSystemComponent == null)
                particleSystemComponent = GetComponent<ParticleSystem>();

            // main is a wrapper that writes through to the particle system, so assigning via this
            // local takes effect.
            var main = particleSystemComponent.main;
            // Replaces any gradient or random start colour with one constant colour.
            main.startColor = new ParticleSystem.MinMaxGradient(PaletteManager.Instance.Palette.GetColor(colorName));
        }
    }

    [AddComponentMenu("UniPalette/PaletteApplicator_TextColor")]
    public class PaletteApplicator_TextColor : PaletteApplicatorBase_OneColor
    {
        Text textComponent;
        protected override void OnPaletteChange()
        {
            // Fetched on first use. The GameObject must carry a Text.
            if (textComponent == null)
                textComponent = GetComponent<Text>();


            textComponent.color = PaletteManager.Instance.Palette.GetColor(colorName);


        }
    }
}
