/*
 * Drives _lowrry forward at 10 units per second once moveLowry is set, which happens at start on
 * level 10 or when an Enemy-tagged collider enters the trigger. On that entry the trigger's
 * collider is switched off, so only the first enemy is passed to DestroyCharacter.
 */
using UnityEngine;

public class LowrryTrigger : MonoBehaviour {

    public GameObject _lowrry;

    public bool moveLowry;

	// Use this for initialization
	void Start () {
		if(StaticVariables._levelNumber == 10){
			moveLowry = true;
		}
	}
	
	// Update is called once per frame
    void Update()
    {
        if (moveLowry)
        {
            _lowrry.transform.Translate(Vector3.forward * Time.deltaTime * 10);
        }
    }

    private void OnTriggerEnter(Collider _obj)
    {
        if(_obj.tag=="Enemy")
        {
            collider.enabled = false;
            _obj.transform.GetComponentInParent<EnemyScript>().DestroyCharacter();
            moveLowry = true;
        }
    }
}
