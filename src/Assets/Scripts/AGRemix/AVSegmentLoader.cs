/*
 * Turns a JSON segment document into the spawn tables of AGSegmentManager. The static Load call
 * forwards to the component instance recorded in Awake. That instance reads the text, builds one
 * AGSegment per non-editor entry under "Segments", resolves its tiles through
 * AVTileLoader.tileList() and files it into lists by spawn location. In testing mode a second,
 * parallel set of lists collects only segments flagged ShouldTest, and when that set has content
 * it replaces the full set. The chosen arrays overwrite AGSegmentManager's static fields and
 * HasSortedLists is cleared, so each load fully replaces the previous tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TorriRo.IO;
using AVExtensions;
using SimpleJSON;

public class AVSegmentLoader : MonoBehaviour {

    /// <summary>
    /// Holds whichever instance ran Awake last; a later instance overwrites it.
    /// </summary>
    static AVSegmentLoader m_Instance;

    void Awake () {
        m_Instance = this;	
	}

    /// <summary>
    /// Does nothing when no AVSegmentLoader has run Awake yet, so a call made before the component
    /// wakes is dropped without error.
    /// </summary>
    public static void Load(string filename)
    {
        if (m_Instance != null)
        {
            m_Instance.LoadNonStatic(filename);
        }
    }

    void LoadNonStatic(string filename)
    {
        string jsonText = String.Empty;

        // Testing mode ignores filename and always reads the fixed editor file through AVFile.
        if (REMain.IsInTestingMode)
        {
            jsonText = AVFile.ReadAllText("tempeditorfile_segments.json");
        }

        else
        {
            // Resources paths are relative to a Resources folder and take no file extension, so
            // filename must name a TextAsset under JSON/LevelData; if none exists, asset is null
            // and reading text throws.
            TextAsset asset = Resources.Load("JSON/LevelData/" + filename) as TextAsset;
            jsonText = asset.text;
        }


        JSONNode rootNode = JSONNode.Parse(jsonText);

        // Normal lists: every loaded segment lands in one or two of these according to its
        // location.
        List<AGSegmentManager.AGSegment> cityList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> parkList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> gliderList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> boostList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> fromParkTransitionList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> fromCityTransitionList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> megaRampList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> gliderList2 = new List<AGSegmentManager.AGSegment>();

        // Test lists use the same routing as the normal lists but are filled only in testing mode,
        // from segments marked ShouldTest.
        List<AGSegmentManager.AGSegment> tutorialCityList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialParkList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialGliderList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialBoostList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialFromParkTransitionList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialFromCityTransitionList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialMegaRampList = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialGliderList2 = new List<AGSegmentManager.AGSegment>();
        List<AGSegmentManager.AGSegment> tutorialTutorialList = new List<AGSegmentManager.AGSegment>();

        for (int i = 0; i < rootNode["Segments"].Count; i++)
        {
            AGSegmentManager.AGSegment newSegment = new AGSegmentManager.AGSegment();
            JSONNode segment = rootNode["Segments"][i];

            // Any exception while reading EditorDev is caught and leaves the flag false, so the
            // segment loads as usual; a true flag drops the segment entirely.
            bool AVEditorOnlySegment = false;

            try
            {
                if (segment["EditorDev"].AsBool)
                {
                    AVEditorOnlySegment = true;
                }
            }

            catch(Exception) {}

            if (!AVEditorOnlySegment)
            {
                // Tile definitions keep the order of the names in the JSON Tiles array, and each
                // name is looked up in AVTileLoader.tileList(), so tiles must already be loaded.
                AVTile[] defs = new AVTile[segment["Tiles"].Count];

                for (int j = 0; j < segment["Tiles"].Count; j++)
                {
                    defs[j] = AVTileLoader.tileList()[segment["Tiles"][j].Value];
                }

                newSegment.Name = segment["Name"].Value;

                bool shouldTest = segment["ShouldTest"].AsBool;

                float minSpawnDistance = FloatExtensions.FloatForeignCharacterParse(segment["MinSpawnDistance"].Value);
                float maxSpawnDistance = FloatExtensions.FloatForeignCharacterParse(segment["MaxSpawnDistance"].Value);
                float timeUntilNextAllowed = FloatExtensions.FloatForeignCharacterParse(segment["TimeUntilNextAllowed"].Value);

                // An empty location string maps to Anywhere; see GetSpawnLocFromName.
                SegmentSpawnLoc location = GetSpawnLocFromName(segment["location"].Value);

                newSegment.Definitions = defs;
                newSegment.TimeUntilNextAllowed = timeUntilNextAllowed;
                newSegment.MinSpawnDistance = minSpawnDistance;
                newSegment.MaxSpawnDistance = maxSpawnDistance;

                // A test-flagged segment is added here and again by the switch below, so in
                // testing mode it sits in both sets; outside testing mode ShouldTest has no
                // effect.
                if (REMain.IsInTestingMode && shouldTest)
                {
                    switch (location)
                    {
                        case SegmentSpawnLoc.Anywhere: tutorialCityList.Add(newSegment); tutorialParkList.Add(newSegment); break;
                        case SegmentSpawnLoc.City: tutorialCityList.Add(newSegment); break;
                        case SegmentSpawnLoc.Park: tutorialParkList.Add(newSegment); break;
                        case SegmentSpawnLoc.Boost: tutorialBoostList.Add(newSegment); break;
                        case SegmentSpawnLoc.Glider: tutorialGliderList.Add(newSegment); break;
                        case SegmentSpawnLoc.Glider2: tutorialGliderList2.Add(newSegment); break;
                        case SegmentSpawnLoc.GliderOrBoost: tutorialBoostList.Add(newSegment); tutorialGliderList.Add(newSegment); break;
                        case SegmentSpawnLoc.TransitionFromPark: tutorialFromParkTransitionList.Add(newSegment); break;
                        case SegmentSpawnLoc.TransitionFromCity: tutorialFromCityTransitionList.Add(newSegment); break;
                        case SegmentSpawnLoc.TransitionGeneric: tutorialFromCityTransitionList.Add(newSegment); tutorialFromParkTransitionList.Add(newSegment); break;
                        case SegmentSpawnLoc.GliderStart: tutorialMegaRampList.Add(newSegment); break;
                        case SegmentSpawnLoc.Tutorial: tutorialTutorialList.Add(newSegment); break;
                    }
                }

                // Combined locations add the same AGSegment object to two lists, e.g. an Anywhere
                // segment is in both city and park, GliderOrBoost in both boost and glider,
                // TransitionGeneric in both transition lists.
                switch (location)
                {
                    case SegmentSpawnLoc.Anywhere: cityList.Add(newSegment); parkList.Add(newSegment); break;
                    case SegmentSpawnLoc.City: cityList.Add(newSegment); break;
                    case SegmentSpawnLoc.Park: parkList.Add(newSegment); break;
                    case SegmentSpawnLoc.Boost: boostList.Add(newSegment); break;
                    case SegmentSpawnLoc.Glider: gliderList.Add(newSegment); break;
                    case SegmentSpawnLoc.Glider2: gliderList2.Add(newSegment); break;
                    case SegmentSpawnLoc.GliderOrBoost: boostList.Add(newSegment); gliderList.Add(newSegment); break;
                    case SegmentSpawnLoc.TransitionFromPark: fromParkTransitionList.Add(newSegment); break;
                    case SegmentSpawnLoc.TransitionFromCity: fromCityTransitionList.Add(newSegment); break;
                    case SegmentSpawnLoc.TransitionGeneric: fromCityTransitionList.Add(newSegment); fromParkTransitionList.Add(newSegment); break;
                    case SegmentSpawnLoc.GliderStart: megaRampList.Add(newSegment); break;
                    case SegmentSpawnLoc.Tutorial: tutorialList.Add(newSegment); break;
                }
            }
        }

        // Only six test lists decide the choice: if every flagged segment is a transition or
        // GliderStart segment, this is false and the full set is used instead.
        if (tutorialCityList.Count > 0 ||
            tutorialParkList.Count > 0 ||
            tutorialGliderList.Count > 0 ||
            tutorialBoostList.Count > 0 ||
            tutorialTutorialList.Count > 0 ||
            tutorialGliderList2.Count > 0)
        {
            // Test categories with no flagged segments are assigned zero-length arrays rather than
            // falling back to the full set.
            AGSegmentManager.CitySegments = tutorialCityList.ToArray();
            AGSegmentManager.ParkSegments = tutorialParkList.ToArray();
            AGSegmentManager.BoostSegments = tutorialBoostList.ToArray();
            AGSegmentManager.GliderSegments = tutorialGliderList.ToArray();
            AGSegmentManager.GliderSegments2 = tutorialGliderList2.ToArray();
            AGSegmentManager.FromParkTransitionSegments = tutorialFromParkTransitionList.ToArray();
            AGSegmentManager.FromCityTransitionSegments = tutorialFromCityTransitionList.ToArray();
            AGSegmentManager.MegaRampSegments = tutorialMegaRampList.ToArray();
            AGSegmentManager.TutorialSegments = tutorialTutorialList.ToArray();
        }

        else
        {
            AGSegmentManager.CitySegments = cityList.ToArray();
            AGSegmentManager.ParkSegments = parkList.ToArray();
            AGSegmentManager.GliderSegments = gliderList.ToArray();
            AGSegmentManager.GliderSegments2 = gliderList2.ToArray();
            AGSegmentManager.BoostSegments = boostList.ToArray();
            AGSegmentManager.FromParkTransitionSegments = fromParkTransitionList.ToArray();
            AGSegmentManager.FromCityTransitionSegments = fromCityTransitionList.ToArray();
            AGSegmentManager.MegaRampSegments = megaRampList.ToArray();
            AGSegmentManager.TutorialSegments = tutorialList.ToArray();
        }

        AVDebug.Log("City segments length: " + AGSegmentManager.CitySegments.Length);
        AVDebug.Log("Park segments length: " + AGSegmentManager.ParkSegments.Length);
        AVDebug.Log("Glider segments length: " + AGSegmentManager.GliderSegments.Length);
        AVDebug.Log("Glider segments 2 length: " + AGSegmentManager.GliderSegments2.Length);
        AVDebug.Log("Boost segments length: " + AGSegmentManager.BoostSegments.Length);
        AVDebug.Log("From Park transition segments length: " + AGSegmentManager.FromParkTransitionSegments.Length);
        AVDebug.Log("From City transition segments length: " + AGSegmentManager.FromCityTransitionSegments.Length);
        AVDebug.Log("Mega Ramp segments length: " + AGSegmentManager.MegaRampSegments.Length);
        AVDebug.Log("Tutorial segments length: " + AGSegmentManager.TutorialSegments.Length);

        // Cleared after every load because the arrays were just replaced with new ones in JSON
        // order.
        AGSegmentManager.HasSortedLists = false;
    }

    /// <summary>
    /// Enum.Parse matches member names case-sensitively and throws ArgumentException for a name
    /// that is not a member. The exception leaves LoadNonStatic before any AGSegmentManager field
    /// is assigned, so the previous tables stay in place. An empty string yields Anywhere.
    /// </summary>
    public SegmentSpawnLoc GetSpawnLocFromName(string loc)
    {
        if (loc != string.Empty)
        {
            return (SegmentSpawnLoc)Enum.Parse(typeof(SegmentSpawnLoc), loc);
        }

        else
        {
            return SegmentSpawnLoc.Anywhere;
        }
    }
}
