/*
 * A UIBase popup that only overrides IsBgMask to false and keeps all other base behaviour; its
 * Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityGame.Core;
using UnityGame.Core.UI;

namespace UnityGame.App.Sample
{
	public class SamplePopup2 : UIBase
    {
        // ----------------------------------------------
        // Property
        public override bool IsBgMask {get{return false;}}

        // ----------------------------------------------
        // Local Method
	    void Start ()
        {
        }
		void Update ()
        {
        }
  	}
}
