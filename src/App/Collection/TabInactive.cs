/*
 * Inverted tab visual: hidden while its tab is active, shown while the tab is inactive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityGame.App.Collection
{
    public class TabInactive : MonoBehaviour ,ITab
    {
        void ITab.Active()
        {
            gameObject.SetActive(false);
        }

        void ITab.Inactive()
        {
            gameObject.SetActive(true);
        }
    }
}
