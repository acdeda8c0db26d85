/*
 * Event data carrying a byte array alongside the operation id held by the base class.
 */
using System;

namespace Lanrilio.Elemental.Cobra.Common
{
	public class ByteDataEventArgs : OperationIdEventArgs
	{
		public ByteDataEventArgs(byte[] data, Guid operationId) : base(operationId)
		{
			Data = data;
		}

		public byte[] Data { get; }
	}
}
