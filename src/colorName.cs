/*
 * Three color values, red, blue and green, numbered 0 to 2.
 */
using UnityEngine;

public enum colorName {
	red,blue,green
}
