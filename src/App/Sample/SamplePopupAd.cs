/*
 * A UIBase popup that sets AnimSec to zero seconds and turns IsBgMask off; Start and Update are
 * empty.
 */
using UnityEngine;
using UnityGame.Core;
using UnityGame.Core.UI;

namespace UnityGame.App.Sample
{
    public class SamplePopupAd : UIBase
    {
        protected override float AnimSec {get{return 0f;}}
        public override bool IsBgMask{get{return false;}}

        void Start()
        {
        }
        void Update()
        {
        }
    }
}
