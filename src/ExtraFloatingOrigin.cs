/*
 * Recentres the world when the player's layer enters this trigger. After the frame ends, it
 * subtracts this object's position from the listed transforms, from each direct child of
 * RuntimeObjectHolder, and from the live particles of every active ParticleSystem. This object's
 * point thus becomes the new origin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ExtraFloatingOrigin : MonoBehaviour
{
    public Transform[] moveObjects;

    void OnTriggerEnter(Collider c)
    {
        // Only the player's layer recentres the world.
        if (c.gameObject.layer == Layers.PLAYER)
        {
            StartCoroutine(Move());
        }
    }

    IEnumerator Move()
    {
        // Waiting for the end of the frame lets the current frame finish before everything shifts.
        yield return new WaitForEndOfFrame();

        // Captured once, so every object shifts by the same vector even if this object is among
        // those moved.
        var distance = transform.position;

        foreach (var e in moveObjects)
        {
            e.position -= distance;
        }

        // Only direct children are moved; their own children follow through the hierarchy.
        var count = RuntimeObjectHolder.instance.childCount;
        for (int i = 0; i < count; i++)
        {
            RuntimeObjectHolder.instance.GetChild(i).position -= distance;
        }

        var particles = FindObjectsOfType<ParticleSystem>();
        foreach (var group in particles)
        {
            var main = group.main;
            // The buffer is sized to maxParticles so GetParticles can copy every live particle;
            // only the first particleCount entries are written back.
            var emitterParticles = new ParticleSystem.Particle[main.maxParticles];
            var particleCount = group.GetParticles(emitterParticles);

            for (var i = 0; i < particleCount; i++)
            {
                emitterParticles[i].position -= distance;
            }

            group.SetParticles(emitterParticles, particleCount);
        }
    }
}
