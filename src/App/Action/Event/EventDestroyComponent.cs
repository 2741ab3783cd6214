/*
 * When a message arrives, removes every component whose short type name equals the configured name
 * from each listed object, skipping null entries; if no name matches, nothing happens.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityGame.Core;
using KoganeUnityLib;
using UnityGame.App.Action;

namespace UnityGame.App.Action.Event
{
    /// 消したいスクリプト名を入力しイベントを与えるとその指定したスクリプトが消えるギミック  
    public class EventDestroyComponent : MonoBehaviour, IReceiveMessage
    {
        //=======================================================================

        [SerializeField]
        private List<GameObject> _Target = default;
        [SerializeField]
        private string _ClassName = string.Empty;

        void IReceiveMessage.OnReceive()
        {
            _Target.ForEach(x =>
            {
                if (x != null)
                {
                    foreach (var c in x.GetComponents<Component>())
                    {
                        // Only the unqualified type name is compared, so same-named classes from
                        // different namespaces are all destroyed.
                        if (c.GetType().Name == _ClassName)
                            Destroy(c);
                    }
                }
            });
        }
    }
}
