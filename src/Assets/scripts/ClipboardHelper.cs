/*
 * Reads and writes the system clipboard through the `GUIUtility.systemCopyBuffer` property, which
 * it reaches by reflection. The reflected property is looked up on first use and cached in a
 * static field. The `clipBoard` getter and setter both go through that cached lookup.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClipboardHelper {

	static private PropertyInfo m_systemCopyBufferProperty = null; 
	static private PropertyInfo GetSystemCopyBufferProperty()
	{
		// The lookup runs only while the cache is empty, so later calls reuse the found property.
		if (m_systemCopyBufferProperty == null)
		{
			Type T = typeof(GUIUtility);
			// Both `Public` and `NonPublic` flags are given, so the property is found whatever its
			// visibility.
			m_systemCopyBufferProperty = T.GetProperty("systemCopyBuffer", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

			if (m_systemCopyBufferProperty == null)
			{
                throw new Exception("Can't access internal member 'GUIUtility.systemCopyBuffer' it may have been removed / renamed"); 		
			}
		}

        return m_systemCopyBufferProperty;
	}

	static public string clipBoard
    {
        get
        {
            PropertyInfo property = GetSystemCopyBufferProperty();
            // The instance argument is null because the property is static.
            return (string)property.GetValue(null, null);
        }

        set
        {
            PropertyInfo property = GetSystemCopyBufferProperty(); 
            property.SetValue(null, value, null);
        }
    }


    
}
