/*
 * Exception type with a parameterless constructor and the protected serialization constructor that
 * rebuilds serialized instances.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
[Serializable()]
internal class OpenMPWithMultipleAppdomainsException : System.Exception	
{
	protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context) {}

	public OpenMPWithMultipleAppdomainsException(): base() {}
}
}
