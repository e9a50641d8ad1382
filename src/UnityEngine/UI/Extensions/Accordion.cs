namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// Unity adds the required components when this one is added. The ToggleGroup keeps at most one
    /// member toggle on.
    /// </summary>
    [AddComponentMenu("UI/Extensions/Accordion/Accordion Group"), RequireComponent(typeof(VerticalLayoutGroup)), RequireComponent(typeof(ContentSizeFitter), typeof(ToggleGroup))]
    public class Accordion : MonoBehaviour
    {
        /// <summary>
        /// Transition mode for a button's visual state.
        /// </summary>
        public enum Transition
        {
            /// <summary>
            /// No visual change.
            /// </summary>
            Instant,
            /// <summary>
            /// Gradually transition the content into a new size.
            /// </summary>
            Tween
        }

        /// <summary>
        /// Serialized backing fields let the inspector edit values that the public properties
        /// expose unchanged.
        /// </summary>
        [SerializeField]
        private Transition m_Transition;
        /// <summary>
        /// Transition mode for the element.
        /// </summary>
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }


        [SerializeField]
        private float m_TransitionDuration = 0.3f;
        /// <summary>
        /// Duration of the transition.
        /// </summary>
        public float transitionDuration { get { return m_TransitionDuration; } set { m_TransitionDuration = value; } }
    }
}
