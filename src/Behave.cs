/*
 * Declares an empty serializable class that has no fields and no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class Behave
{

}
