namespace SciRec.Interfaces
{
    ///<summary>
    /// Summary description for ISelectedMatrixChanged.
    ///</summary>
	public interface ISelectedMatrixChanged
	{	
		/// <summary>
		/// Mutator for IsSelectedMatrixChanged Property
		/// </summary>
		bool IsSelectedMatrixChanged
		{
			// Set-only: through this interface callers can write the flag but never read it.
			set;
		}
	}
}
