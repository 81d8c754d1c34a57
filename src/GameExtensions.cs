/*
 * Extension helpers: a lazy ForEach that runs its action only as the result is enumerated, a
 * depth-first search for a child by exact name, a reset of a transform to identity, and a regex
 * that splits a name into spaced words.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;

public static class GameExtensions 
{
    public static IEnumerable<T> ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
    {
        foreach (T item in enumeration)
        {
            action(item);
            
            yield return item;
        }
    }

    public static Transform FindChildByName(this Transform t, string name)  
     {     
         if (t.name == name) { 
             return t;
         }  
         // Checks the node itself first, then each child subtree in order, and returns null when
         // nothing matches.
         for (int i = 0, m = t.childCount;i < m; i++) {  
             Transform trans = t.GetChild(i).FindChildByName(name);  
             if (trans != null) {  
                 return trans;
             }
         }  
         return null;  
     }
 
     public static void ResetTransformation(this Transform trans)
     { 
         trans.localPosition = Vector3.zero; 
         trans.localRotation = Quaternion.identity; 
         trans.localScale = new Vector3(1, 1, 1);
     }

     public static String SpaceBeforeCapitals(this string value)
    {
        // Inserts a space before a capital that follows a lowercase letter, before a capital that
        // starts a lowercase run, and before a digit that follows a non-digit, lowering the
        // matched character; e.g. PetName2x becomes Pet name 2x.
        return Regex.Replace(value, "(?<=[a-z])(?<x>[A-Z])|(?<=.)(?<x>[A-Z])(?=[a-z])|(?<=[^0-9])(?<x>[0-9])(?=.)", m => " " + m.Value.ToLower());
    }
}
