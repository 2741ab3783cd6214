/*
 * Base for one-shot particle effects: it gathers child particle systems and hides itself on wake,
 * then each frame while active checks them and, once none is alive, calls OnFinished and hides
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace UnityGame.Core.Effect
{
    public abstract class EffectBase : MonoBehaviour
    {
           
        protected List<ParticleSystem> _Particles = new List<ParticleSystem>();
        public UnityAction OnFinished { get; set; } = null;

        protected virtual void Awake()
        {
            _Particles = GetComponentsInChildren<ParticleSystem>().ToList();
            gameObject.SetActive(false);
        }

        protected virtual void Start()
        {
            
        }

        protected virtual void Update()
        {
            bool isAlive = false;
            _Particles.ForEach(p =>
            {
                if (p.IsAlive(true)) isAlive = true;
            });
        
            // With no particle systems this is true on the first frame.
            if (!isAlive)
            {
                if (OnFinished != null) OnFinished();
                gameObject.SetActive(false);
            }

        }
    }
}
