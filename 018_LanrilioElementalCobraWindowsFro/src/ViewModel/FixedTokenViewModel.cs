namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    using System.Windows;
    using Lanrilio.Elemental.Exporting;


    /// <summary>
    /// Unchangeable token for export settings
    /// </summary>
    public class FixedTokenViewModel : TokenViewModel
    {

        /// <summary>
        /// Generate fixed token
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="titleResourceName">Title</param>
        public FixedTokenViewModel(string token, string titleResourceName) : base(token, TokenViewGroup.GENERAL , true , titleResourceName) { }

     }

}
