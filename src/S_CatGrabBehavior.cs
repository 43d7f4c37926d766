/*
 * Lets the cat grab one nearby mouse. SetTargetMouse records the target and shows the particles,
 * and RemoveTargetMouse undoes that only for the same mouse. The Grab input callback deactivates
 * the current target, hides the particles, clears the target and raises OnMouseGrabbed.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Events;

public class S_CatGrabBehavior : MonoBehaviour
{
    public S_Mouse currentTargetMouse;

    [Header("Particles")]
    private ParticleSystem.EmissionModule emissionModule;
    public GameObject effectParticles;

    public UnityEvent OnMouseGrabbed;

    private void Start()
    {
        emissionModule = effectParticles.GetComponent<ParticleSystem>().emission;
    }


    // Declaration dans l'Input System (action) : callback dans code
    public void Grab(InputAction.CallbackContext context)
    {
        // The callback can arrive for more than one phase of a single press, and this check keeps
        // it to one grab attempt.
        if (context.action.WasPressedThisFrame())
        {
            TryGrabMouse();
        }
    }

    private void TryGrabMouse()
    {
        if (currentTargetMouse != null)
        {
            currentTargetMouse.gameObject.SetActive(false);
            effectParticles.SetActive(false);
            currentTargetMouse = null;
            
            OnMouseGrabbed.Invoke();
        }
    }

    public void SetTargetMouse(S_Mouse mouse)
    {
        currentTargetMouse = mouse;
        effectParticles.SetActive(true);
    }

    public void RemoveTargetMouse(S_Mouse mouse)
    {
        if (currentTargetMouse == mouse)
        {
            currentTargetMouse = null;
            effectParticles.SetActive(false);
        }
    }
}
