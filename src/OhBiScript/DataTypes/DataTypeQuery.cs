/*
 * Describes a query for a function on a type, with static and assignment flags and string-keyed
 * parameter types.
 */
using System;
using System.Collections.Generic;

namespace OhBiScript.DataTypes
{
	public struct DataTypeQuery
	{
		public Type type;
		public bool isStatic;
		public bool isAffectation;
		public string function;
		public List<KeyValuePair<string, Type>> parameters;
	}
}
