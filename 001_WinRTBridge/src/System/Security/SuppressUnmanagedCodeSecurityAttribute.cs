/*
 * Declares an attribute with no members, usable only as a marker.
 */
namespace System.Security
{
	using System;

	class SuppressUnmanagedCodeSecurityAttribute : Attribute
	{
	}
}
