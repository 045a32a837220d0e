/*
 * Marker attribute with no members that can be placed only on properties.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Property)]
public class ExposePropertyAttribute : System.Attribute
{

}
