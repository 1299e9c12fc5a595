public class CompileTimeChecker {
    private const string ClassName = "CurrentCompileTime";
    private const string TargetCodeFile = "Assets/Scripts/Config/CurrentCompileTime.cs";
    public CompileTimeChecker() {
        string dateTimeNow = System.DateTime.Now.ToString();
        string lastCompileDateTime = CurrentCompileTime.Time;
        if (lastCompileDateTime != dateTimeNow) {
            CreateNewBuildVersionClassFile(dateTimeNow);
        }
    }
    private static string CreateNewBuildVersionClassFile(string bundleVersion) {
        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(TargetCodeFile, false)) {
            try {
                string code = GenerateCode(bundleVersion);
                System.IO.TextWriter tw = writer;
                tw.WriteLine("{0}", code);
            } catch (System.Exception ex) {
                string error = " threw:\n" + ex.ToString();
                UnityEngine.Debug.LogError(error);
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
public static class CurrentCompileTime {
    public static readonly string Time = "04/20/2015 10:27:40";
}
