namespace Lanrilio.Elemental.Katana
{
    /// <summary>
    /// The length of the KATANA instrument's diode laser drill determines how much light is discharged by the laser.
    /// 
    /// For every drill down state there is a different alignment of the instrument's dichroic. This alignment
    /// causes either more or less of the diode laser's spectrum to be focused onto the integrating sphere (as
    /// shown in figure 7 on page 18 of the manual).If set to "Dynamic", the instrument may shift from a single
    /// focus range to a split focus range during testing, and back.Because the alignment of the dichroic is prone
    /// to wear and tear, the manual and service manual warn against measuring contacting samples with a geometry
    /// factor greater than 3, if possible. Any geometry factor greater than 3 will start separating the focus ranges.
    /// The split focus range makes the instrument more sensitive to gaps between the probe, sample and any
    /// foreign object. Geometry factors equal or greater than 5 in contacting mode should be avoided as a
    /// dichroic alignment change will be necessary too often.
    /// Therefore gaps are irrelicent for the user.
    /// 
    /// So as given above, DEFAULT, LIGHT anf MEDIUM are not supported anymore since they are not writable on the KATANA 17+.
    /// </summary>
    public enum DrillDown
    {
        /// <summary>
        /// NONE is negative to stay apart from DEFAULT, which is zero and so is also the value of
        /// an unset field.
        /// </summary>
        NONE = -1,

        /// <summary>
        /// Default should be avoided due to the split focus range
        /// </summary>
        DEFAULT = 0,

        /// <summary>
        /// Light should be avoided due to being very susceptable to noise in the lower wavelength range, not enough energy.
        /// </summary>
        LIGHT = 1,

        /// <summary>
        /// Medium is a compromise, should avoid the split focus range in samples, not enough energy in foreign objects to detect the difference.
        /// </summary>
        MEDIUM = 2,

        /// <summary>
        /// Heavy is the way to go when measuring foreign objects.
        /// </summary>
        HEAVY = 3
    }
}
