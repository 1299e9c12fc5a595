/// <summary>
/// Keeps three catalogues of resource paths, one each for characters, bikes and gliders, and gives
/// callers access to them. Each catalogue is a list indexed by position, and each entry is an array
/// of costume variants. Awake runs Initialize, which fills all three lists once and publishes the
/// component through the static Instance. The getters look entries up by position and costume. The
/// Clear methods and DestroyAll call Unload on every entry but keep the entries themselves. No
/// method here calls Load, so an entry starts with only its Path set.
/// </summary>
public class BMXCharaceBikeManager : UnityEngine.MonoBehaviour {
    /// <summary>
    /// One element per character position, holding that position's costume variants; Initialize
    /// fills 13 positions with one costume each.
    /// </summary>
    private System.Collections.Generic.List<BMXCharacterAssetData[]> m_CharacterAssetData;
    private System.Collections.Generic.List<BMXCharacterAssetData[]> m_BikeAssetData;
    private System.Collections.Generic.List<BMXCharacterAssetData[]> m_GliderAssetData;
    /// <summary>
    /// Reassigned on every Initialize call, even when the lists already exist, so the most recent
    /// Awake wins.
    /// </summary>
    public static BMXCharaceBikeManager Instance;
    private void Awake() {
        Initialize();
    }
    /// <summary>
    /// Requires Initialize to have run, since the list is null before that. Unload only drops each
    /// entry's loaded object; the entry and its Path stay in place, so Load can be called on it
    /// again later.
    /// </summary>
    public void ClearCharacters() {
        for (int pos = 0; pos < m_CharacterAssetData.Count; pos++) {
            for (int costume = 0; costume < m_CharacterAssetData[pos].Length; costume++) {
                m_CharacterAssetData[pos][costume].Unload();
            }
        }
    }
    /// <summary>
    /// Same walk as ClearCharacters over the bike list; entries remain and report IsLoaded false
    /// afterwards.
    /// </summary>
    public void ClearBikes() {
        for (int pos = 0; pos < m_BikeAssetData.Count; pos++) {
            for (int costume = 0; costume < m_BikeAssetData[pos].Length; costume++) {
                m_BikeAssetData[pos][costume].Unload();
            }
        }
    }
    /// <summary>
    /// Same walk over the glider list; entries remain and can be loaded again.
    /// </summary>
    public void ClearGliders() {
        for (int pos = 0; pos < m_GliderAssetData.Count; pos++) {
            for (int costume = 0; costume < m_GliderAssetData[pos].Length; costume++) {
                m_GliderAssetData[pos][costume].Unload();
            }
        }
    }
    /// <summary>
    /// Unloads all three catalogues in turn. Getters still return the same entries afterwards, now
    /// unloaded.
    /// </summary>
    public void DestroyAll() {
        ClearCharacters();
        ClearBikes();
        ClearGliders();
    }
    /// <summary>
    /// Only the upper bound of pos is checked. With 13 positions, pos 13 returns null, but a
    /// negative pos, or a costume other than 0 (each array has length 1), throws instead.
    /// </summary>
    public BMXCharacterAssetData GetCharacter(int pos, int costume) {
        if (m_CharacterAssetData.Count > pos) {
            return m_CharacterAssetData[pos][costume];
        }
        return null;
    }
    /// <summary>
    /// Returns 0 for a pos at or past the end of the list; with the current data every valid
    /// position gives 1.
    /// </summary>
    public int GetCharacterCostumeCount(int pos) {
        if (m_CharacterAssetData.Count > pos) {
            return m_CharacterAssetData[pos].Length;
        }
        return 0;
    }
    /// <summary>
    /// Uses the same bound check as GetCharacter: pos past the last of the 13 bikes gives null, and
    /// a bad costume index throws.
    /// </summary>
    public BMXCharacterAssetData GetBike(int pos, int costume) {
        if (m_BikeAssetData.Count > pos) {
            return m_BikeAssetData[pos][costume];
        }
        return null;
    }
    /// <summary>
    /// Uses the same lookup rule for the 13 gliders: null past the end, and an exception for a bad
    /// costume index.
    /// </summary>
    public BMXCharacterAssetData GetGlider(int pos, int costume) {
        if (m_GliderAssetData.Count > pos) {
            return m_GliderAssetData[pos][costume];
        }
        return null;
    }
    /// <summary>
    /// Instance is set before the guard, so a second call re-points it without rebuilding the data.
    /// Checking only the character list is enough because all three lists are created together just
    /// below.
    /// </summary>
    private void Initialize() {
        Instance = this;
        if (m_CharacterAssetData != null) {
            return;
        }
        m_CharacterAssetData = new System.Collections.Generic.List<BMXCharacterAssetData[]>();
        m_BikeAssetData = new System.Collections.Generic.List<BMXCharacterAssetData[]>();
        m_GliderAssetData = new System.Collections.Generic.List<BMXCharacterAssetData[]>();
        // Each position is a one-element costume array. Inserting at an index equal to the current
        // Count appends, so every entry's index matches the number passed to Insert.
        BMXCharacterAssetData[] costumes = new BMXCharacterAssetData[1];
        costumes[0] = new BMXCharacterAssetData() {Path = "Characters/Bmx Boy"};
        m_CharacterAssetData.Insert(0, costumes);
        BMXCharacterAssetData[] costumes1 = new BMXCharacterAssetData[1];
        costumes1[0] = new BMXCharacterAssetData() {Path = "Characters/Bmx Boy Eric"};
        m_CharacterAssetData.Insert(1, costumes1);
        BMXCharacterAssetData[] costumes2 = new BMXCharacterAssetData[1];
        costumes2[0] = new BMXCharacterAssetData() {Path = "Characters/Trendy_Boy"};
        m_CharacterAssetData.Insert(2, costumes2);
        BMXCharacterAssetData[] costumes3 = new BMXCharacterAssetData[1];
        costumes3[0] = new BMXCharacterAssetData() {Path = "Characters/Girl"};
        m_CharacterAssetData.Insert(3, costumes3);
        BMXCharacterAssetData[] costumes4 = new BMXCharacterAssetData[1];
        costumes4[0] = new BMXCharacterAssetData() {Path = "Characters/Ninja"};
        m_CharacterAssetData.Insert(4, costumes4);
        BMXCharacterAssetData[] costumes5 = new BMXCharacterAssetData[1];
        costumes5[0] = new BMXCharacterAssetData() {Path = "Characters/Daredevil"};
        m_CharacterAssetData.Insert(5, costumes5);
        BMXCharacterAssetData[] costumes6 = new BMXCharacterAssetData[1];
        costumes6[0] = new BMXCharacterAssetData() {Path = "Characters/Cheetah"};
        m_CharacterAssetData.Insert(6, costumes6);
        BMXCharacterAssetData[] costumes7 = new BMXCharacterAssetData[1];
        costumes7[0] = new BMXCharacterAssetData() {Path = "Characters/Robot"};
        m_CharacterAssetData.Insert(7, costumes7);
        BMXCharacterAssetData[] costumes8 = new BMXCharacterAssetData[1];
        costumes8[0] = new BMXCharacterAssetData() {Path = "Characters/Sam"};
        m_CharacterAssetData.Insert(8, costumes8);
        BMXCharacterAssetData[] costumes9 = new BMXCharacterAssetData[1];
        costumes9[0] = new BMXCharacterAssetData() {Path = "Characters/Monkey"};
        m_CharacterAssetData.Insert(9, costumes9);
        BMXCharacterAssetData[] costumes10 = new BMXCharacterAssetData[1];
        costumes10[0] = new BMXCharacterAssetData() {Path = "Characters/Sasha"};
        m_CharacterAssetData.Insert(10, costumes10);
        BMXCharacterAssetData[] costumes11 = new BMXCharacterAssetData[1];
        costumes11[0] = new BMXCharacterAssetData() {Path = "Characters/Corey"};
        m_CharacterAssetData.Insert(11, costumes11);
        BMXCharacterAssetData[] costumes12 = new BMXCharacterAssetData[1];
        costumes12[0] = new BMXCharacterAssetData() {Path = "Characters/SuperHero"};
        m_CharacterAssetData.Insert(12, costumes12);
        // The bike list starts here and is filled in the same way, with indices 0 to 12.
        BMXCharacterAssetData[] costumes13 = new BMXCharacterAssetData[1];
        costumes13[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Boy"};
        m_BikeAssetData.Insert(0, costumes13);
        BMXCharacterAssetData[] costumes14 = new BMXCharacterAssetData[1];
        costumes14[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Eric"};
        m_BikeAssetData.Insert(1, costumes14);
        BMXCharacterAssetData[] costumes15 = new BMXCharacterAssetData[1];
        costumes15[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Girl"};
        m_BikeAssetData.Insert(2, costumes15);
        BMXCharacterAssetData[] costumes16 = new BMXCharacterAssetData[1];
        costumes16[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Ninja"};
        m_BikeAssetData.Insert(3, costumes16);
        BMXCharacterAssetData[] costumes17 = new BMXCharacterAssetData[1];
        costumes17[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Cheetah"};
        m_BikeAssetData.Insert(4, costumes17);
        BMXCharacterAssetData[] costumes18 = new BMXCharacterAssetData[1];
        costumes18[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Daredevil"};
        m_BikeAssetData.Insert(5, costumes18);
        BMXCharacterAssetData[] costumes19 = new BMXCharacterAssetData[1];
        costumes19[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Hipster"};
        m_BikeAssetData.Insert(6, costumes19);
        BMXCharacterAssetData[] costumes20 = new BMXCharacterAssetData[1];
        costumes20[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Robot"};
        m_BikeAssetData.Insert(7, costumes20);
        BMXCharacterAssetData[] costumes21 = new BMXCharacterAssetData[1];
        costumes21[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Sam"};
        m_BikeAssetData.Insert(8, costumes21);
        BMXCharacterAssetData[] costumes22 = new BMXCharacterAssetData[1];
        costumes22[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Monkey"};
        m_BikeAssetData.Insert(9, costumes22);
        BMXCharacterAssetData[] costumes23 = new BMXCharacterAssetData[1];
        costumes23[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Sasha"};
        m_BikeAssetData.Insert(10, costumes23);
        BMXCharacterAssetData[] costumes24 = new BMXCharacterAssetData[1];
        costumes24[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_Corey"};
        m_BikeAssetData.Insert(11, costumes24);
        BMXCharacterAssetData[] costumes25 = new BMXCharacterAssetData[1];
        costumes25[0] = new BMXCharacterAssetData() {Path = "Bikes/Bmx_SuperHero"};
        m_BikeAssetData.Insert(12, costumes25);
        // The glider list starts here, again with indices 0 to 12.
        BMXCharacterAssetData[] costumes26 = new BMXCharacterAssetData[1];
        costumes26[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Boy"};
        m_GliderAssetData.Insert(0, costumes26);
        BMXCharacterAssetData[] costumes27 = new BMXCharacterAssetData[1];
        costumes27[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Eric"};
        m_GliderAssetData.Insert(1, costumes27);
        BMXCharacterAssetData[] costumes28 = new BMXCharacterAssetData[1];
        costumes28[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Girl"};
        m_GliderAssetData.Insert(2, costumes28);
        BMXCharacterAssetData[] costumes29 = new BMXCharacterAssetData[1];
        costumes29[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Ninja"};
        m_GliderAssetData.Insert(3, costumes29);
        BMXCharacterAssetData[] costumes30 = new BMXCharacterAssetData[1];
        costumes30[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Cheetah"};
        m_GliderAssetData.Insert(4, costumes30);
        BMXCharacterAssetData[] costumes31 = new BMXCharacterAssetData[1];
        costumes31[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Daredevil"};
        m_GliderAssetData.Insert(5, costumes31);
        BMXCharacterAssetData[] costumes32 = new BMXCharacterAssetData[1];
        costumes32[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Hipster"};
        m_GliderAssetData.Insert(6, costumes32);
        BMXCharacterAssetData[] costumes33 = new BMXCharacterAssetData[1];
        costumes33[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Robot"};
        m_GliderAssetData.Insert(7, costumes33);
        BMXCharacterAssetData[] costumes34 = new BMXCharacterAssetData[1];
        costumes34[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Sam"};
        m_GliderAssetData.Insert(8, costumes34);
        BMXCharacterAssetData[] costumes35 = new BMXCharacterAssetData[1];
        costumes35[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Monkey"};
        m_GliderAssetData.Insert(9, costumes35);
        BMXCharacterAssetData[] costumes36 = new BMXCharacterAssetData[1];
        costumes36[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Sasha"};
        m_GliderAssetData.Insert(10, costumes36);
        BMXCharacterAssetData[] costumes37 = new BMXCharacterAssetData[1];
        costumes37[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Corey"};
        m_GliderAssetData.Insert(11, costumes37);
        BMXCharacterAssetData[] costumes38 = new BMXCharacterAssetData[1];
        costumes38[0] = new BMXCharacterAssetData() {Path = "Gliders/Handglider_Superhero"};
        // After this insert, each of the three lists holds 13 positions.
        m_GliderAssetData.Insert(12, costumes38);
    }
}
