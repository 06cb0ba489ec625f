/*
 * Base class for prototype records, holding only the integer field _pid.
 */
using UnityEngine;
using LitJson;

public class PrototypeInfoBase
{
	public int _pid;
}
