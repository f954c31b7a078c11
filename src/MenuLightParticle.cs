using UnityEngine;

public class MenuLightParticle : MonoBehaviour
{

    public GameObject _particle;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Neither method is called in this class; they are reachable by name only, for example through
    /// SendMessage or an animation event.
    /// </summary>
    private void SetParticleOn()
    {
        _particle.SetActive(true);
    }

    private void SetParticleOff()
    {
        _particle.SetActive(false);
    }


}
