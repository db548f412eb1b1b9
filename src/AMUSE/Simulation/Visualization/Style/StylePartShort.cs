namespace SELDAZO.AMUSE.Simulation.Visualization.Style {
	/// <summary>
	/// Keys of the parts of an EA diagram object style string
	/// </summary>
	public enum StylePartShort {
		/// <summary>
		/// Background colour
		/// </summary>
		BCol,
		/// <summary>
		/// Font colour
		/// </summary>
		BFol,
		/// <summary>
		/// Line (border) colour
		/// </summary>
		LCol,
		/// <summary>
		/// Line (border) width
		/// </summary>
		LWth
	}
}
