/*
 * Provides named, cached access to collar assets that are looked up by string through
 * ScriptableEnum, along with the collar data each asset holds. Each static property checks its own
 * backing field, calls ScriptableEnum.GetValue with a fixed name on first read, stores the result
 * and returns that same reference from then on. AllCollarDefinitions does the same for the whole
 * set through GetValues. The statics share no state with one another, so they can be read in any
 * order. Each instance carries a CollarType and reports itself as Type.Collar with a localized
 * type name.
 */
using UnityEngine;
using Framework;
using System;

[ CreateAssetMenu( fileName = "Collar Definition", menuName = "Scriptable Enum/Collar Definition" ) ]
public class CollarDefinition : GarmentComponent
{
    /// <summary>
    /// The underlying values follow declaration order (Round = 0, None = 1, VNeck = 2, Detached =
    /// 3). Inserting a member before an existing one shifts the numbers of every member after it,
    /// which changes the meaning of anything that stores the number.
    /// </summary>
    public enum CollarType { Round, None, VNeck, Detached }

    // instance:static util

    protected static CollarDefinition [] _allCollarDefinitions;

    /// <summary>
    /// GetValues is called only while the field is null. The array from the first read is then
    /// handed to every caller by reference, so writing into it changes what all later callers see.
    /// </summary>
    public static CollarDefinition [] AllCollarDefinitions { get {
        if( _allCollarDefinitions == null ) {
            _allCollarDefinitions = ScriptableEnum.GetValues<CollarDefinition>();
        }
        return _allCollarDefinitions;
    } }

    static CollarDefinition _belladonnaCollar;
	/// <summary>
	/// A null result from GetValue is not remembered, because the check runs again on the next
	/// read. A lookup that fails keeps retrying on every access instead of caching the failure.
	/// </summary>
	public static CollarDefinition BelladonnaCollar { get {
			if(_belladonnaCollar == null) {
				// Only this string decides which value comes back. Renaming the property leaves
				// the lookup unchanged, and renaming the asset requires editing this key.
				_belladonnaCollar = ScriptableEnum.GetValue<CollarDefinition>( "Belladonna Collar" );
			}
			return _belladonnaCollar;
		} }

    static CollarDefinition _daggerCollar;
	public static CollarDefinition DaggerCollar { get {
			if(_daggerCollar == null) {
				_daggerCollar = ScriptableEnum.GetValue<CollarDefinition>( "Dagger Collar" );
			}
			return _daggerCollar;
		} }

	static CollarDefinition _doubleRuffleCollar;
	public static CollarDefinition DoubleRuffleCollar { get {
			if(_doubleRuffleCollar == null) {
				_doubleRuffleCollar = ScriptableEnum.GetValue<CollarDefinition>( "Double Ruffle Collar" );
			}
			return _doubleRuffleCollar;
		} }

	static CollarDefinition _fableCollar;
	public static CollarDefinition FableCollar { get {
			if(_fableCollar == null) {
				_fableCollar = ScriptableEnum.GetValue<CollarDefinition>( "Fable Collar" );
			}
			return _fableCollar;
		} }

	static CollarDefinition _gothicCollar;
	public static CollarDefinition GothicCollar { get {
			if(_gothicCollar == null) {
				_gothicCollar = ScriptableEnum.GetValue<CollarDefinition>( "Gothic Collar" );
			}
			return _gothicCollar;
		} }

	static CollarDefinition _mandarinCollar;
	public static CollarDefinition MandarinCollar { get {
			if(_mandarinCollar == null) {
				_mandarinCollar = ScriptableEnum.GetValue<CollarDefinition>( "Mandarin Collar" );
			}
			return _mandarinCollar;
		} }

    static CollarDefinition _noCollar;
	/// <summary>
	/// This named value is separate from CollarType.None. Nothing here ties the lookup to the enum
	/// member.
	/// </summary>
	public static CollarDefinition NoCollar { get {
			if(_noCollar == null) {
				_noCollar = ScriptableEnum.GetValue<CollarDefinition>( "No Collar" );
			}
			return _noCollar;
		} }

	static CollarDefinition _peterPanCollar;
	public static CollarDefinition PeterPanCollar { get {
			if(_peterPanCollar == null) {
				_peterPanCollar = ScriptableEnum.GetValue<CollarDefinition>( "Peter Pan Collar" );
			}
			return _peterPanCollar;
		} }

	static CollarDefinition _pointedCollar;
	public static CollarDefinition PointedCollar { get {
			if(_pointedCollar == null) {
				_pointedCollar = ScriptableEnum.GetValue<CollarDefinition>( "Pointed Collar" );
			}
			return _pointedCollar;
		} }

	static CollarDefinition _pussybowCollar;
	public static CollarDefinition PussybowCollar { get {
			if(_pussybowCollar == null) {
				_pussybowCollar = ScriptableEnum.GetValue<CollarDefinition>( "Pussybow Collar" );
			}
			return _pussybowCollar;
		} }

	static CollarDefinition _qipaoCollar;
	public static CollarDefinition QipaoCollar { get {
			if(_qipaoCollar == null) {
				_qipaoCollar = ScriptableEnum.GetValue<CollarDefinition>( "Qipao Collar" );
			}
			return _qipaoCollar;
		} }

	static CollarDefinition _rebeccaFrillCollar;
	public static CollarDefinition RebeccaFrillCollar { get {
			if(_rebeccaFrillCollar == null) {
				_rebeccaFrillCollar = ScriptableEnum.GetValue<CollarDefinition>( "Rebecca Frill Collar" );
			}
			return _rebeccaFrillCollar;
		} }

	static CollarDefinition _sailorCollar;
	public static CollarDefinition SailorCollar { get {
			if(_sailorCollar == null) {
				_sailorCollar = ScriptableEnum.GetValue<CollarDefinition>( "Sailor Collar" );
			}
			return _sailorCollar;
		} }
    
    static CollarDefinition _serafuku;
	public static CollarDefinition Serafuku { get {
			if(_serafuku == null) {
				_serafuku = ScriptableEnum.GetValue<CollarDefinition>( "Serafuku" );
			}
			return _serafuku;
		} }

    static CollarDefinition _oversizedWingCollar;
	public static CollarDefinition OversizedWingCollar { get {
			if(_oversizedWingCollar == null) {
				_oversizedWingCollar = ScriptableEnum.GetValue<CollarDefinition>( "Oversized Wing Collar" );
			}
			return _oversizedWingCollar;
		} }

	static CollarDefinition _vcollarnotchedshirt;
	/// <summary>
	/// The key follows a different wording pattern from the other collar keys ("V collar …" rather
	/// than "… Collar"). It is passed to GetValue exactly as written.
	/// </summary>
	public static CollarDefinition Vcollarnotchedshirt { get {
			if(_vcollarnotchedshirt == null) {
				_vcollarnotchedshirt = ScriptableEnum.GetValue<CollarDefinition>( "V collar notched shirt" );
			}
			return _vcollarnotchedshirt;
		} }

	static CollarDefinition _vcollaropenshirt;
	public static CollarDefinition Vcollaropenshirt { get {
			if(_vcollaropenshirt == null) {
				_vcollaropenshirt = ScriptableEnum.GetValue<CollarDefinition>( "V collar open shirt" );
			}
			return _vcollaropenshirt;
		} }

	static CollarDefinition _vcollarscalloped;
	public static CollarDefinition Vcollarscalloped { get {
			if(_vcollarscalloped == null) {
				_vcollarscalloped = ScriptableEnum.GetValue<CollarDefinition>( "V collar scalloped" );
			}
			return _vcollarscalloped;
		} }

	static CollarDefinition _viperCollar;
	public static CollarDefinition ViperCollar { get {
			if(_viperCollar == null) {
				_viperCollar = ScriptableEnum.GetValue<CollarDefinition>( "Viper Collar" );
			}
			return _viperCollar;
		} }

	static CollarDefinition _whirlpoolCollar;
	public static CollarDefinition WhirlpoolCollar { get {
			if(_whirlpoolCollar == null) {
				_whirlpoolCollar = ScriptableEnum.GetValue<CollarDefinition>( "Whirlpool Collar" );
			}
			return _whirlpoolCollar;
		} }

	static CollarDefinition _widowsPeakCollar;
	public static CollarDefinition WidowsPeakCollar { get {
			if(_widowsPeakCollar == null) {
				_widowsPeakCollar = ScriptableEnum.GetValue<CollarDefinition>( "Widow's Peak Collar" );
			}
			return _widowsPeakCollar;
		} }

    /// <summary>
    /// This is set per instance and is independent of the static lookups. Fetching a value through
    /// one of the named properties does not set or check this field.
    /// </summary>
    public CollarType collarType;
    /// <summary>
    /// Always returns the Collar member of the base Type enum, whatever collarType holds.
    /// </summary>
    public override Type type { get { return Type.Collar; } }
    /// <summary>
    /// The localized text is fetched again on every read and is not cached like the static values.
    /// "Content" and "GarmentType/Collar" select the entry, and "Collar" is passed alongside them.
    /// </summary>
    public override string GarmentComponentTypeName { get { return LocalizedContent.Get( "Content", "GarmentType/Collar", "Collar" ); } }
}
