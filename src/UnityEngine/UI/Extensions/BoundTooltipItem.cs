/*
 * Provides one tooltip panel that other code places by world position and fills with text, reached
 * through a lazily found static instance; the panel starts hidden.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/Bound Tooltip/Tooltip Item")]
    public class BoundTooltipItem : MonoBehaviour
    {
        public Text TooltipText;

        public Vector3 ToolTipOffset;

        private static BoundTooltipItem instance;

        public bool IsActive
        {
            get { return gameObject.activeSelf; }
        }

        private void Awake()
        {
            instance = this;
            // Without an assigned Text, the first one among the children is used.
            if (!TooltipText)
            {
                TooltipText = GetComponentInChildren<Text>();
            }

            HideTooltip();
        }

        public void ShowTooltip(string text, Vector3 pos)
        {
            // Skipping an unchanged string avoids reassigning the same label text on repeated
            // calls.
            if (TooltipText.text != text)
            {
                TooltipText.text = text;
            }
            transform.position = pos + ToolTipOffset;
            gameObject.SetActive(true);
        }

        public void HideTooltip()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Falls back to a scene search when no Awake has set the instance yet.
        /// </summary>
        public static BoundTooltipItem Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<BoundTooltipItem>();
                }
                return instance;
            }
        }
    }
}
