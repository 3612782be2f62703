/*
 * Provides named, cached access to skirt assets that are looked up by string through
 * ScriptableEnum, along with the skirt data each asset holds. Each static property pairs a private
 * static field with a getter. On first read the getter calls ScriptableEnum.GetValue with a fixed
 * name, stores the reference and returns it. Later reads skip the lookup as long as the stored
 * value is non-null. AllSkirtDefinitions caches the full set from GetValues in the same way.
 * Instances carry a SkirtType and report themselves as Type.Skirt with a localized type name.
 */
using UnityEngine;
using Framework;
using System;

[ CreateAssetMenu( fileName = "Skirt Definition", menuName = "Scriptable Enum/Skirt Definition" ) ]
public class SkirtDefinition : GarmentComponent
{
    /// <summary>
    /// NaturalWaist is 0 and EmpireWaist is 1, by declaration order. Reordering or inserting
    /// members changes those numbers for any stored value.
    /// </summary>
    public enum SkirtType { NaturalWaist, EmpireWaist }

    // instance:static util

    protected static SkirtDefinition [] _allSkirtDefinitions;

    /// <summary>
    /// The array is requested from GetValues once and then reused. Every caller gets the same array
    /// object, so changes made to its elements by one caller are seen by all the others.
    /// </summary>
    public static SkirtDefinition [] AllSkirtDefinitions { get {
        if( _allSkirtDefinitions == null ) {
            _allSkirtDefinitions = ScriptableEnum.GetValues<SkirtDefinition>();
        }
        return _allSkirtDefinitions;
    } }

    /// <summary>
    /// Each backing field is static, so there is one cached reference per skirt name shared by all
    /// code. It is not one per instance.
    /// </summary>
    static SkirtDefinition _apronSkirt;
	public static SkirtDefinition ApronSkirt { get {
			if(_apronSkirt == null) {
				// On the first read, _apronSkirt is null, so GetValue("Apron Skirt") runs and its
				// result is stored. On the second read the field is non-null and is returned
				// without another lookup.
				_apronSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Apron Skirt" );
			}
			return _apronSkirt;
		} }

	static SkirtDefinition _belladonnaSkirt;
	/// <summary>
	/// The same lazy pattern repeats for every named skirt. Adding a new one needs its own static
	/// field, its own getter and its own key string, and nothing else in this class has to change.
	/// </summary>
	public static SkirtDefinition BelladonnaSkirt { get {
			if(_belladonnaSkirt == null) {
				_belladonnaSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Belladonna Skirt" );
			}
			return _belladonnaSkirt;
		} }

	static SkirtDefinition _biasCutSkirt;
	/// <summary>
	/// If GetValue returns null for this key, _biasCutSkirt stays null. The lookup is then repeated
	/// on each following read.
	/// </summary>
	public static SkirtDefinition BiasCutSkirt { get {
			if(_biasCutSkirt == null) {
				_biasCutSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Bias Cut Skirt" );
			}
			return _biasCutSkirt;
		} }

	static SkirtDefinition _boPeepSkirt;
	public static SkirtDefinition BoPeepSkirt { get {
			if(_boPeepSkirt == null) {
				_boPeepSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Bo Peep Skirt" );
			}
			return _boPeepSkirt;
		} }

	static SkirtDefinition _bowBallgownSkirt;
	/// <summary>
	/// "Bow Ballgown Skirt" and "Bow Skirt" (below) are separate keys with separate caches. One
	/// name being the start of another plays no part, because each getter passes its full string.
	/// </summary>
	public static SkirtDefinition BowBallgownSkirt { get {
			if(_bowBallgownSkirt == null) {
				_bowBallgownSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Bow Ballgown Skirt" );
			}
			return _bowBallgownSkirt;
		} }

	static SkirtDefinition _bowSkirt;
	public static SkirtDefinition BowSkirt { get {
			if(_bowSkirt == null) {
				_bowSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Bow Skirt" );
			}
			return _bowSkirt;
		} }

	static SkirtDefinition _bustleSkirt;
	public static SkirtDefinition BustleSkirt { get {
			if(_bustleSkirt == null) {
				_bustleSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Bustle Skirt" );
			}
			return _bustleSkirt;
		} }

	static SkirtDefinition _chrysanthemumSkirt;
	public static SkirtDefinition ChrysanthemumSkirt { get {
			if(_chrysanthemumSkirt == null) {
				_chrysanthemumSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Chrysanthemum Skirt" );
			}
			return _chrysanthemumSkirt;
		} }

	static SkirtDefinition _circlePeplumSkirt;
	public static SkirtDefinition CirclePeplumSkirt { get {
			if(_circlePeplumSkirt == null) {
				_circlePeplumSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Circle Peplum Skirt" );
			}
			return _circlePeplumSkirt;
		} }

	static SkirtDefinition _circleSkirt;
	public static SkirtDefinition CircleSkirt { get {
			if(_circleSkirt == null) {
				_circleSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Circle Skirt" );
			}
			return _circleSkirt;
		} }

	static SkirtDefinition _coatDressSkirt;
	public static SkirtDefinition CoatDressSkirt { get {
			if(_coatDressSkirt == null) {
				_coatDressSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Coat Dress Skirt" );
			}
			return _coatDressSkirt;
		} }

    static SkirtDefinition _corsetSkirt;
	/// <summary>
	/// This getter works like every other in the class. Only the field and the key string differ.
	/// </summary>
	public static SkirtDefinition CorsetSkirt { get {
			if(_corsetSkirt == null) {
				_corsetSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Corset Skirt" );
			}
			return _corsetSkirt;
		} }

	static SkirtDefinition _curvedPeplumSkirt;
	public static SkirtDefinition CurvedPeplumSkirt { get {
			if(_curvedPeplumSkirt == null) {
				_curvedPeplumSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Curved Peplum Skirt" );
			}
			return _curvedPeplumSkirt;
		} }

	static SkirtDefinition _ditaPencilSkirt;
	public static SkirtDefinition DitaPencilSkirt { get {
			if(_ditaPencilSkirt == null) {
				_ditaPencilSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Dita Pencil Skirt" );
			}
			return _ditaPencilSkirt;
		} }

	static SkirtDefinition _empirePrincessSkirt;
	/// <summary>
	/// This lookup is not connected to SkirtType.EmpireWaist. Which waist type an asset has comes
	/// only from its own skirtType field.
	/// </summary>
	public static SkirtDefinition EmpirePrincessSkirt { get {
			if(_empirePrincessSkirt == null) {
				_empirePrincessSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Empire Princess Skirt" );
			}
			return _empirePrincessSkirt;
		} }

	static SkirtDefinition _evieSkirt;
	public static SkirtDefinition EvieSkirt { get {
			if(_evieSkirt == null) {
				_evieSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Evie Skirt" );
			}
			return _evieSkirt;
		} }

	static SkirtDefinition _flareSkirt;
	public static SkirtDefinition FlareSkirt { get {
			if(_flareSkirt == null) {
				_flareSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Flare Skirt" );
			}
			return _flareSkirt;
		} }

	static SkirtDefinition _frillSkirt;
	public static SkirtDefinition FrillSkirt { get {
			if(_frillSkirt == null) {
				_frillSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Frill Skirt" );
			}
			return _frillSkirt;
		} }

	static SkirtDefinition _frillWrapSkirt;
	public static SkirtDefinition FrillWrapSkirt { get {
			if(_frillWrapSkirt == null) {
				_frillWrapSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Frill Wrap Skirt" );
			}
			return _frillWrapSkirt;
		} }

	static SkirtDefinition _gatheredBallgownSkirt;
	/// <summary>
	/// This getter's field and key are independent of the other "Gathered" skirts. Each of the
	/// gathered and tiered variants below caches its own reference under its own full name.
	/// </summary>
	public static SkirtDefinition GatheredBallgownSkirt { get {
			if(_gatheredBallgownSkirt == null) {
				_gatheredBallgownSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Gathered Ballgown Skirt" );
			}
			return _gatheredBallgownSkirt;
		} }

	static SkirtDefinition _gatheredTieredRuffleSkirt;
	public static SkirtDefinition GatheredTieredRuffleSkirt { get {
			if(_gatheredTieredRuffleSkirt == null) {
				_gatheredTieredRuffleSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Gathered Tiered Ruffle Skirt" );
			}
			return _gatheredTieredRuffleSkirt;
		} }

	static SkirtDefinition _gatheredTieredSkirt;
	/// <summary>
	/// "Gathered Tiered Skirt", "Gathered Tiered Ruffle Skirt", "Straight Gathered Tiered Skirt"
	/// and "Tiered Skirt" are four distinct keys. Reading one of these properties never fills
	/// another's cache.
	/// </summary>
	public static SkirtDefinition GatheredTieredSkirt { get {
			if(_gatheredTieredSkirt == null) {
				_gatheredTieredSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Gathered Tiered Skirt" );
			}
			return _gatheredTieredSkirt;
		} }

	static SkirtDefinition _gatsbySkirt;
	public static SkirtDefinition GatsbySkirt { get {
			if(_gatsbySkirt == null) {
				_gatsbySkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Gatsby Skirt" );
			}
			return _gatsbySkirt;
		} }

	static SkirtDefinition _godetSkirt;
	public static SkirtDefinition GodetSkirt { get {
			if(_godetSkirt == null) {
				_godetSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Godet Skirt" );
			}
			return _godetSkirt;
		} }

	static SkirtDefinition _handkerchiefGodetSkirt;
	/// <summary>
	/// "Handkerchief Godet Skirt" is looked up separately from "Godet Skirt" and "Handkerchief Hem
	/// Skirt". Each has its own null check.
	/// </summary>
	public static SkirtDefinition HandkerchiefGodetSkirt { get {
			if(_handkerchiefGodetSkirt == null) {
				_handkerchiefGodetSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Handkerchief Godet Skirt" );
			}
			return _handkerchiefGodetSkirt;
		} }

	static SkirtDefinition _handkerchiefHemSkirt;
	public static SkirtDefinition HandkerchiefHemSkirt { get {
			if(_handkerchiefHemSkirt == null) {
				_handkerchiefHemSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Handkerchief Hem Skirt" );
			}
			return _handkerchiefHemSkirt;
		} }

	static SkirtDefinition _junonSkirt;
	public static SkirtDefinition JunonSkirt { get {
			if(_junonSkirt == null) {
				_junonSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Junon Skirt" );
			}
			return _junonSkirt;
		} }

	static SkirtDefinition _kaftanSkirt;
	public static SkirtDefinition KaftanSkirt { get {
			if(_kaftanSkirt == null) {
				_kaftanSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Kaftan Skirt" );
			}
			return _kaftanSkirt;
		} }

	static SkirtDefinition _koiSkirt;
	public static SkirtDefinition KoiSkirt { get {
			if(_koiSkirt == null) {
				_koiSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Koi Skirt" );
			}
			return _koiSkirt;
		} }

	static SkirtDefinition _mermaidSkirt;
	public static SkirtDefinition MermaidSkirt { get {
			if(_mermaidSkirt == null) {
				_mermaidSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Mermaid Skirt" );
			}
			return _mermaidSkirt;
		} }

	static SkirtDefinition _middlePanelSkirt;
	public static SkirtDefinition MiddlePanelSkirt { get {
			if(_middlePanelSkirt == null) {
				_middlePanelSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Middle Panel Skirt" );
			}
			return _middlePanelSkirt;
		} }

	static SkirtDefinition _motherofPearlSkirt;
	/// <summary>
	/// The property name drops the spaces and lower-cases nothing, but the key keeps "Mother of
	/// Pearl Skirt" with its spaces. Only the key string is used for the lookup.
	/// </summary>
	public static SkirtDefinition MotherofPearlSkirt { get {
			if(_motherofPearlSkirt == null) {
				_motherofPearlSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Mother of Pearl Skirt" );
			}
			return _motherofPearlSkirt;
		} }

	static SkirtDefinition _odetteSkirt;
	public static SkirtDefinition OdetteSkirt { get {
			if(_odetteSkirt == null) {
				_odetteSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Odette Skirt" );
			}
			return _odetteSkirt;
		} }

	static SkirtDefinition _pencilSkirt;
	public static SkirtDefinition PencilSkirt { get {
			if(_pencilSkirt == null) {
				_pencilSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Pencil Skirt" );
			}
			return _pencilSkirt;
		} }

	static SkirtDefinition _petalBowSkirt;
	public static SkirtDefinition PetalBowSkirt { get {
			if(_petalBowSkirt == null) {
				_petalBowSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Petal Bow Skirt" );
			}
			return _petalBowSkirt;
		} }

	static SkirtDefinition _petalPeplumSkirt;
	public static SkirtDefinition PetalPeplumSkirt { get {
			if(_petalPeplumSkirt == null) {
				_petalPeplumSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Petal Peplum Skirt" );
			}
			return _petalPeplumSkirt;
		} }

    static SkirtDefinition _poinsettaSkirt;
	/// <summary>
	/// The key is passed exactly as written. A different spelling on the asset side would make
	/// GetValue look up a name that does not match this string.
	/// </summary>
	public static SkirtDefinition PoinsettaSkirt { get {
			if(_poinsettaSkirt == null) {
				_poinsettaSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Poinsetta Skirt" );
			}
			return _poinsettaSkirt;
		} }

	static SkirtDefinition _princessSkirt;
	/// <summary>
	/// "Princess Skirt" and "Empire Princess Skirt" are cached in different fields. Reading one
	/// leaves the other's field null until it is read.
	/// </summary>
	public static SkirtDefinition PrincessSkirt { get {
			if(_princessSkirt == null) {
				_princessSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Princess Skirt" );
			}
			return _princessSkirt;
		} }

	static SkirtDefinition _ruffleSkirt;
	public static SkirtDefinition RuffleSkirt { get {
			if(_ruffleSkirt == null) {
				_ruffleSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Ruffle Skirt" );
			}
			return _ruffleSkirt;
		} }

	static SkirtDefinition _scallopedSkirt;
	public static SkirtDefinition ScallopedSkirt { get {
			if(_scallopedSkirt == null) {
				_scallopedSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Scalloped Skirt" );
			}
			return _scallopedSkirt;
		} }

	static SkirtDefinition _singleTieredSkirt;
	public static SkirtDefinition SingleTieredSkirt { get {
			if(_singleTieredSkirt == null) {
				_singleTieredSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Single Tiered Skirt" );
			}
			return _singleTieredSkirt;
		} }

	static SkirtDefinition _spiralSkirt;
	public static SkirtDefinition SpiralSkirt { get {
			if(_spiralSkirt == null) {
				_spiralSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Spiral Skirt" );
			}
			return _spiralSkirt;
		} }

	static SkirtDefinition _splitSkirt;
	/// <summary>
	/// Like every named skirt, this reference is fetched at most once while the lookup keeps
	/// returning a non-null value.
	/// </summary>
	public static SkirtDefinition SplitSkirt { get {
			if(_splitSkirt == null) {
				_splitSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Split Skirt" );
			}
			return _splitSkirt;
		} }

	static SkirtDefinition _straightGatheredTieredSkirt;
	public static SkirtDefinition StraightGatheredTieredSkirt { get {
			if(_straightGatheredTieredSkirt == null) {
				_straightGatheredTieredSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Straight Gathered Tiered Skirt" );
			}
			return _straightGatheredTieredSkirt;
		} }

	static SkirtDefinition _straightLongSkirt;
	public static SkirtDefinition StraightLongSkirt { get {
			if(_straightLongSkirt == null) {
				_straightLongSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Straight Long Skirt" );
			}
			return _straightLongSkirt;
		} }

	static SkirtDefinition _tieredSkirt;
	public static SkirtDefinition TieredSkirt { get {
			if(_tieredSkirt == null) {
				_tieredSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Tiered Skirt" );
			}
			return _tieredSkirt;
		} }

	static SkirtDefinition _trainSkirt;
	/// <summary>
	/// The lookup happens lazily, on the first read of this property rather than when the class is
	/// first used.
	/// </summary>
	public static SkirtDefinition TrainSkirt { get {
			if(_trainSkirt == null) {
				_trainSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Train Skirt" );
			}
			return _trainSkirt;
		} }

	static SkirtDefinition _tulipHipSkirt;
	public static SkirtDefinition TulipHipSkirt { get {
			if(_tulipHipSkirt == null) {
				_tulipHipSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Tulip Hip Skirt" );
			}
			return _tulipHipSkirt;
		} }

	static SkirtDefinition _twilightHourSkirt;
	public static SkirtDefinition TwilightHourSkirt { get {
			if(_twilightHourSkirt == null) {
				_twilightHourSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Twilight Hour Skirt" );
			}
			return _twilightHourSkirt;
		} }

	static SkirtDefinition _venusSkirt;
	public static SkirtDefinition VenusSkirt { get {
			if(_venusSkirt == null) {
				_venusSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Venus Skirt" );
			}
			return _venusSkirt;
		} }

	static SkirtDefinition _viperSkirt;
	/// <summary>
	/// Reading this does not touch the collar lookups, even though a collar with a matching prefix
	/// exists elsewhere. The two classes keep separate caches.
	/// </summary>
	public static SkirtDefinition ViperSkirt { get {
			if(_viperSkirt == null) {
				_viperSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Viper Skirt" );
			}
			return _viperSkirt;
		} }

	static SkirtDefinition _waistcoatSkirt;
	public static SkirtDefinition WaistcoatSkirt { get {
			if(_waistcoatSkirt == null) {
				_waistcoatSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Waistcoat Skirt" );
			}
			return _waistcoatSkirt;
		} }

	static SkirtDefinition _waterfallSkirt;
	public static SkirtDefinition WaterfallSkirt { get {
			if(_waterfallSkirt == null) {
				_waterfallSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Waterfall Skirt" );
			}
			return _waterfallSkirt;
		} }

	static SkirtDefinition _wavecrestSkirt;
	public static SkirtDefinition WavecrestSkirt { get {
			if(_wavecrestSkirt == null) {
				_wavecrestSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Wavecrest Skirt" );
			}
			return _wavecrestSkirt;
		} }

	static SkirtDefinition _widowSkirt;
	/// <summary>
	/// "Widow Skirt" is its own key. The property name and the key string must stay in step only if
	/// callers expect the name to describe the value returned.
	/// </summary>
	public static SkirtDefinition WidowSkirt { get {
			if(_widowSkirt == null) {
				_widowSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Widow Skirt" );
			}
			return _widowSkirt;
		} }

	static SkirtDefinition _wrapSkirt;
	/// <summary>
	/// This is the last named lookup. Its field is filled on first read like all the ones before
	/// it.
	/// </summary>
	public static SkirtDefinition WrapSkirt { get {
			if(_wrapSkirt == null) {
				_wrapSkirt = ScriptableEnum.GetValue<SkirtDefinition>( "Wrap Skirt" );
			}
			return _wrapSkirt;
		} }

    /// <summary>
    /// This is set per instance and is read from no static lookup here. A skirt fetched through any
    /// named property carries whatever value its asset holds.
    /// </summary>
    public SkirtType skirtType;
    /// <summary>
    /// Always returns the Skirt member of the base Type enum, regardless of skirtType.
    /// </summary>
    public override Type type { get { return Type.Skirt; } }
    /// <summary>
    /// The localized text is looked up again on every read, unlike the cached static values. The
    /// entry is selected by "Content" and "GarmentType/Skirt", and "Skirt" is passed as the third
    /// argument.
    /// </summary>
    public override string GarmentComponentTypeName { get { return LocalizedContent.Get( "Content", "GarmentType/Skirt", "Skirt" ); } }
}
