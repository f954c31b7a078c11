/*
 * Three weapon states, shooting, idle and reloading, valued 0 to 2.
 */
using UnityEngine;

public enum GunStateProp{
	shooting,idle,reloading
}
