/*
 * Tower type with no behaviour of its own beyond the base Tower.
 */
using UnityEngine;

public class Tower0004 : Tower
{

}
