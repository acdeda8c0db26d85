using System;
using Lanrilio.Elemental.Materials;

namespace Lanrilio.Elemental.Cobra.Common
{
	/// <summary>
	/// Several material libraries, tied to an operation id.
	/// </summary>
	public class MaterialLibrariesEventArgs : OperationIdEventArgs
	{
		public MaterialLibrariesEventArgs(MaterialLibrary[] materialLibraries, Guid operationId) : base(operationId)
		{
			MaterialLibraries = materialLibraries;
		}

		public MaterialLibrary[] MaterialLibraries { get; }
	}
}
