/// <summary>
/// On construction, compares the current local time, as a string, with the value stored in
/// CurrentCompileTime. When they differ, it overwrites TargetCodeFile with freshly generated source
/// for that class, holding the new time. The stored value changes only after the file is compiled
/// again.
/// </summary>
public class CompileTimeChecker {
    private const string ClassName = "CurrentCompileTime";
    private const string TargetCodeFile = "Assets/Scripts/Config/CurrentCompileTime.cs";
    public CompileTimeChecker() {
        string dateTimeNow = System.DateTime.Now.ToString();
        string lastCompileDateTime = CurrentCompileTime.Time;
        if (lastCompileDateTime != dateTimeNow) {
            CreateNewCompileTimeClassFile(dateTimeNow);
        }
    }
    private static string CreateNewCompileTimeClassFile(string compileTime) {
        // Passing false truncates the file rather than appending to it. Opening the writer happens
        // outside the try, which covers only generating and writing the code.
        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(TargetCodeFile, false)) {
            try {
                string code = GenerateCode(compileTime);
                writer.WriteLine("{0}", code);
            } catch (System.Exception ex) {
                UnityEngine.Debug.LogError(" threw:\n" + ex.ToString());
            }
        }
        return TargetCodeFile;
    }
    private static string GenerateCode(string compileTime) {
        string code = "//\n// AUTO GENERATED FILE\n//\n";
        code += "public static class CurrentCompileTime\n{\n";
        code += string.Format("\tpublic static readonly string Time = \"{0}\";", compileTime);
        code += "\n}\n";
        return code;
    }
}
/// <summary>
/// Holds the value that GenerateCode rewrites and the constructor compares against.
/// </summary>
public static class CurrentCompileTime {
    public static readonly string Time = "04/20/2015 10:27:40";
}
