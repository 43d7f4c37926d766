/*
 * When a Player-tagged collider enters the trigger, onExplosion fires. Start adds Explode as a
 * listener, so it runs alongside any listeners set in the inspector. Explode spawns the effect,
 * plays the clip registered for this object's tag at a random pitch, and reports valueObject at
 * its screen position to StateGame.
 */
using UnityEngine;
using UnityEngine.Events;

public class ExplosionOnTrigger : MonoBehaviour
{
    public GameObject explosionParticleEffect;

    public int valueObject = 100;

    public UnityEvent onExplosion = new UnityEvent();

    private void Start()
    {
        onExplosion.AddListener(Explode);
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            onExplosion?.Invoke();
        }
    }

    void Explode()
    {
        GameObject impact = Instantiate(explosionParticleEffect, transform.position, Quaternion.identity);

        AudioClip audio = AudioSingleton.instance.GetAudioClip(gameObject.tag);
        if(audio != null)
        {
            // Once a clip exists for the tag, the effect prefab must carry an AudioSource.
            impact.GetComponent<AudioSource>().clip = audio;
            impact.GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.0f);
            impact.GetComponent<AudioSource>().Play();
        }

        CastPointsOnScreen();
    }

    void CastPointsOnScreen()
    {
        Vector2 screenPosition = Camera.main.WorldToScreenPoint(transform.position);

        StateGame.instance.OnSpawnPoints(valueObject, screenPosition);
    }
}
