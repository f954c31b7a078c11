/*
 * Lists the three spatial axes as enum values 0, 1 and 2.
 */
using UnityEngine;

public enum ConstraintAxis{
	X,Y,Z
}
