/*
 * Contract for characters: starting and current health, a ragdoll flag, and calls to enable, reset
 * or get up from ragdoll.
 */
using UnityEngine;

namespace Invector
{
    public interface ICharacter
    {
        float startingHealth { get; }
        float currentHealth { get; set; }
        bool ragdolled { get; set; }
        void ResetRagdoll();
        void EnableRagdoll();
        void RagdollGettingUp();
    }
}
