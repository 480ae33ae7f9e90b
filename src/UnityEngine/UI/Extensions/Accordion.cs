using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/Accordion/Accordion Group")]
    [RequireComponent(typeof(VerticalLayoutGroup), typeof(ContentSizeFitter), typeof(ToggleGroup))]
    public class Accordion : MonoBehaviour
    {
        public enum Transition
        {
            Instant,
            Tween
        }

        [SerializeField]
        private Transition m_Transition = Transition.Instant;//Transition mode for the Accordion.

        [SerializeField]
        private float m_TransitionDuration = 0.3f;//Duration for the fading in/out of accordion elements when using Tween mode.

        /// <summary>
        /// Instant switches the panels at once; Tween animates them over transitionDuration
        /// seconds.
        /// </summary>
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }

        public float transitionDuration { get { return m_TransitionDuration; } set { m_TransitionDuration = value; } }
    }
}
