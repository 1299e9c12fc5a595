/*
 * Holds string constants naming prefab locations for each rider's bike, hang glider and character
 * model, grouped by folder prefix: Bikes, Gliders and Characters. The values are relative paths
 * with no file extension. Const members are implicitly static, so they are read through the class
 * name and need no component instance.
 */
using UnityEngine;

// paths to all the prefabs for the BMX bikes and characters. Some may have custom setups for animations
// while others are just simple models
public class BMXBikeCharacterPrefabPaths : MonoBehaviour
{
	// bike prefab paths
	public const string BMX_BOY_BIKE = "Bikes/Bmx_Boy";
	public const string BMX_GIRL_BIKE = "Bikes/Bmx_Girl";
	public const string BMX_CHEETAH_BIKE = "Bikes/Bmx_Cheetah";
	public const string BMX_DAREDEVIL_BIKE = "Bikes/Bmx_Daredevil";
	public const string BMX_ERIC_BIKE = "Bikes/Bmx_Eric";
	/// <summary>
	/// This bike constant lacks the _BIKE suffix its neighbours carry, so a search on that suffix
	/// misses it.
	/// </summary>
	public const string BMX_NINJA = "Bikes/Bmx_Ninja";
	public const string BMX_HIPSTER_BIKE = "Bikes/Bmx_Hipster";
	public const string BMX_ROBOT_BIKE = "Bikes/Bmx_Robot";
	/// <summary>
	/// The identifier and the asset name differ here: KATNISS points at Bmx_Sam, and ERICA below
	/// points at Bmx_Sasha. When assets are renamed, search by the string value rather than the
	/// identifier.
	/// </summary>
	public const string BMX_KATNISS_BIKE = "Bikes/Bmx_Sam";
	public const string BMX_MONKEY_BIKE = "Bikes/Bmx_Monkey";
	public const string BMX_ERICA_BIKE = "Bikes/Bmx_Sasha";
	public const string BMX_COREY_BIKE = "Bikes/Bmx_Corey";
    public const string BMX_SUPER_HERO_BIKE = "Bikes/Bmx_SuperHero";

	// glider prefab paths
	public const string BMX_BOY_GLIDER = "Gliders/Handglider_Boy";
	public const string BMX_GIRL_GLIDER = "Gliders/Handglider_Girl";
	public const string BMX_CHEETAH_GLIDER = "Gliders/Handglider_Cheetah";
	public const string BMX_DAREDEVIL_GLIDER = "Gliders/Handglider_Daredevil";
	public const string BMX_ERIC_GLIDER = "Gliders/Handglider_Eric"; 
	public const string BMX_NINJA_GLIDER = "Gliders/Handglider_Ninja";
	public const string BMX_HIPSTER_GLIDER = "Gliders/Handglider_Hipster";
	public const string BMX_ROBOT_GLIDER = "Gliders/Handglider_Robot";
	public const string BMX_KATNISS_GLIDER = "Gliders/Handglider_Sam";
	public const string BMX_MONKEY_GLIDER = "Gliders/Handglider_Monkey";
	public const string BMX_ERICA_GLIDER = "Gliders/Handglider_Sasha";
	public const string BMX_COREY_GLIDER = "Gliders/Handglider_Corey";
    /// <summary>
    /// The folder casing is Superhero here but SuperHero for the bike and the character, so each
    /// string must match its own asset's spelling.
    /// </summary>
    public const string BMX_SUPERHERO_GLIDER = "Gliders/Handglider_Superhero";

	// character prefab paths
	public const string BMX_BOY = "Characters/Bmx Boy";
	public const string BMX_BOY_DINO = "Characters/MaxCostume1";
	public const string ERIC = "Characters/Bmx Boy Eric";
	public const string TRENDY_BOY = "Characters/Trendy_Boy";
	public const string BMX_GIRL_CHAR = "Characters/Girl";
	public const string BMX_GIRL_CHAR_UNICORN = "Characters/AmyUnicorn";
	public const string NINJA = "Characters/Ninja";
	public const string DAREDEVIL = "Characters/Daredevil";
	public const string CHEETAH = "Characters/Cheetah";
	public const string ROBOT = "Characters/Robot";
	public const string KATNISS = "Characters/Sam";
	public const string MONKEY = "Characters/Monkey";
	public const string ERICA = "Characters/Sasha";
	public const string COREY = "Characters/Corey";
    public const string SUPERHERO = "Characters/SuperHero";
}
