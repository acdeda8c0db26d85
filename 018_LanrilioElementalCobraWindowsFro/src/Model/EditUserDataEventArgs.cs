using System;

using Lanrilio.Elemental.Generalized;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Model
  {
  /// <summary>
  /// Arguments for editing the user data of a reading.
  /// </summary>
  public class EditUserDataEventArgs : EventArgs
    {
    /// <summary>
    /// Gets the reading.
    /// </summary>
    public Reading Reading { get; protected set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="EditUserDataEventArgs"/> class.
    /// </summary>
    /// <param name="reading">The reading.</param>
    public EditUserDataEventArgs(Reading reading)
      {
      // The reading is stored as passed, with no null check, so handlers may receive a null
      // Reading.
      Reading = reading;
      }
    }
  }
