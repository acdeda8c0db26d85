using System;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// A single material library, tied to an operation id.
	/// </summary>
	public class MaterialLibraryEventArgs : OperationIdEventArgs
	{
		public MaterialLibraryEventArgs(MaterialLibrary materialLibrary, Guid operationId) : base(operationId)
		{
			MaterialLibrary = materialLibrary;
		}

		public MaterialLibrary MaterialLibrary { get; }
	}
}
