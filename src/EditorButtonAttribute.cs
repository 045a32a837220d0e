/*
 * A method-only attribute that carries an optional text string, which only the one-argument
 * constructor sets.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.Method)]
public class EditorButtonAttribute : PropertyAttribute
{
    public readonly string text;

    public EditorButtonAttribute()
    {
    }
    public EditorButtonAttribute(string t) { text = t; }
}
