/*
 * When a message arrives, walks the configured send list and invokes a named method through
 * Unity's SendMessage on a component of each non-null target. The component is looked up by class
 * name. The call carries no argument, or one bool, int, float or string value, chosen by the
 * entry's parameter kind. Entries lacking a target list, class name or method name are skipped, as
 * are targets without the component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityGame.App.Action.Event
{
    /// <summary> ギミック同士をつなげる際に表示させるMessageで指定したメッセージ・値（int、float）が送信される </summary>
    public class EventSendMessage : MonoBehaviour, IReceiveMessage
    {
        //=======================================================================

        [Serializable]
        public class Send
        {
            public List<GameObject> _TargetList;
            public string _ClassName = default;
            public string _MethodName = default;
            /// <summary>
            /// Selects which one of the value fields below is passed; the other value fields are
            /// ignored for that entry.
            /// </summary>
            public Parameter _Parameter = default;
            public bool _BoolValue = default;
            public int _IntValue = default;
            public float _FloatValue = default;
            public string _StringValue = default;
        }
        [Serializable]
        public enum Parameter
        {
            NONE,
            BOOL,
            INT,
            FLOAT,
            STRING
        }
        /// <summary>
        /// Hidden from the default inspector; when it is null, OnReceive returns at once and sends
        /// nothing.
        /// </summary>
        [SerializeField, HideInInspector]
        private List<Send> _SendList = default;

        public void OnReceive()
        {
            if (_SendList == null) return;

            _SendList.ForEach(x =>
            {
                if (x._TargetList != null &&
                    x._MethodName != null &&
                    x._ClassName != null)
                {
                    foreach (var target in x._TargetList)
                    {
                        if (target != null)
                        {
                            //スクリプトの型を取得
                            var type =
                          Type.GetType("UnityGame.App.Action.Gimmick." + x._ClassName) ??
                          Type.GetType("UnityGame.App.Action.Event." + x._ClassName);
                            //スクリプトを取得
                            var targetBehaviour = target.GetComponent(type) as Behaviour;
                            // The Gimmick namespace is tried before Event, so a class name present
                            // in both resolves to the Gimmick type; a target with no matching
                            // Behaviour is skipped here.
                            if (targetBehaviour == null) continue;
                            if (x._Parameter.Equals(Parameter.NONE))
                                targetBehaviour.SendMessage(x._MethodName);
                            else if (x._Parameter.Equals(Parameter.BOOL))
                                targetBehaviour.SendMessage(x._MethodName, x._BoolValue);
                            else if (x._Parameter.Equals(Parameter.INT))
                                targetBehaviour.SendMessage(x._MethodName, x._IntValue);
                            else if (x._Parameter.Equals(Parameter.FLOAT))
                                targetBehaviour.SendMessage(x._MethodName, x._FloatValue);
                            else if (x._Parameter.Equals(Parameter.STRING))
                                targetBehaviour.SendMessage(x._MethodName, x._StringValue);
                        }
                    }
                }
            });
        }
    }
}
