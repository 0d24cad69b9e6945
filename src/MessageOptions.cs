/*
 * Serializable container of lists of message names, value kinds, and object, text, numeric and
 * vector values, so Unity can store it as an inspector field.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MessageOptions {
	public List<string> message = new List<string>();
	public List<ValueType> type = new List<ValueType>();
	public List<Object> obj = new List<Object>();
	public List<string> text = new List<string>();
	public List<float> num = new List<float>();
	public List<Vector2> vect2 = new List<Vector2>();
	public List<Vector3> vect3 = new List<Vector3>();
	
	/// <summary>
	/// None is the first member, so it is the default kind.
	/// </summary>
	public enum ValueType{
		None, Object, Text, Numeric, Vector2, Vector3
	}
}
