// Stand-in for UnityEngine's ParticleSystem: a plain list of live particles. While playing with
// emission on, it emits one particle when Play starts it and then 10 a second at
// its position, moving each by its velocity until its lifetime ends. It catches up with Time.time
// whenever it is used (and Simulate advances it by hand). Plays and stops are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior
    {
        StopEmitting
    }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position;
            public Vector3 velocity;
            public float remainingLifetime;
        }

        /// <summary>A handle: setting its members changes the system, as in Unity.</summary>
        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled
            {
                get { return system.emissionEnabled; }
                set { system.emissionEnabled = value; }
            }
        }

        public struct MainModule
        {
            internal ParticleSystem system;

            public int maxParticles
            {
                get { return system.max; }
                set { system.max = value; }
            }
        }

        const float StartLifetime = 5f, StartSpeed = 5f;

        bool emissionEnabled = true;
        float rate = 10f;
        int max = 1000;

        // Live state: an Instantiate copy starts without it, as in Unity.
        [NonSerialized] List<Particle> live = new List<Particle>();
        [NonSerialized] bool playing, paused, emitting;
        [NonSerialized] float toEmit, lastTime = -1f;

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public MainModule main { get { return new MainModule { system = this }; } }

        public bool isPlaying { get { CatchUp(); return playing; } }
        public bool isStopped { get { CatchUp(); return !playing && !paused; } }

        public void Play(bool withChildren = true)
        {
            foreach (var ps in Family(withChildren))
            {
                ps.CatchUp();
                if (ps.playing && !ps.paused && ps.emitting)
                    continue;
                if (!ps.paused)   // a fresh start, not a resume
                {
                    if (ps.emissionEnabled)
                        ps.Emit(1);
                }
                ps.playing = ps.emitting = true;
                ps.paused = false;
                StandIn.Log("particles " + ps.name + " play");
            }
        }

        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            foreach (var ps in Family(withChildren))
            {
                ps.CatchUp();
                if (ps.playing || ps.paused)
                    StandIn.Log("particles " + ps.name + " stop");
                ps.emitting = ps.paused = false;
                ps.playing = ps.live.Count > 0;   // it plays on until its particles have died
            }
        }

        /// <summary>Advances the system by t seconds and leaves it paused, as Unity does.</summary>
        public void Simulate(float t, bool withChildren = true, bool restart = true)
        {
            foreach (var ps in Family(withChildren))
            {
                ps.CatchUp();
                if (restart)
                {
                    ps.live.Clear();
                    ps.emitting = true;
                }
                ps.Step(t);
                ps.playing = false;
                ps.paused = true;
            }
        }

        public int GetParticles(Particle[] particles)
        {
            CatchUp();
            int n = Math.Min(particles.Length, live.Count);
            live.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            CatchUp();
            live.Clear();
            for (int i = 0; i < size && i < particles.Length; i++)
                if (particles[i].remainingLifetime > 0f)
                    live.Add(particles[i]);
        }

        IEnumerable<ParticleSystem> Family(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        void CatchUp()
        {
            float now = Time.time;
            if (lastTime >= 0f && now > lastTime && playing)
                Step(now - lastTime);
            lastTime = now;
        }

        void Step(float dt)
        {
            for (int i = live.Count - 1; i >= 0; i--)
            {
                var p = live[i];
                p.remainingLifetime -= dt;
                p.position += p.velocity * dt;
                if (p.remainingLifetime <= 0f)
                    live.RemoveAt(i);
                else
                    live[i] = p;
            }
            if (emitting && emissionEnabled)
            {
                toEmit += rate * dt;
                int whole = (int)(toEmit + 1e-4f);   // the margin absorbs float rounding of many small steps
                Emit(whole);
                toEmit -= whole;
            }
            if (!emitting && live.Count == 0 && playing)
                playing = false;
        }

        void Emit(int count)
        {
            for (int i = 0; i < count && live.Count < max; i++)
                live.Add(new Particle
                {
                    position = transform.position,
                    velocity = transform.forward * StartSpeed,
                    remainingLifetime = StartLifetime
                });
        }
    }
}
