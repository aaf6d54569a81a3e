// Stand-in for LitJson's JsonMapper as Unity projects carry it: a front over the NuGet package LitJson 0.19.0.
extern alias LitJsonPackage;
using Pkg = LitJsonPackage::LitJson;

namespace LitJson
{
    /// <summary>
    /// Forwards each mapping call to the package and wraps untyped ToObject results in the local
    /// JsonData.
    /// </summary>
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    public static class JsonMapper
    {
        public static T ToObject<T>(string json) => Pkg.JsonMapper.ToObject<T>(json);

        public static JsonData ToObject(string json) => new JsonData(Pkg.JsonMapper.ToObject(json));

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            var writer = new Pkg.JsonWriter { PrettyPrint = prettyPrint };
            Pkg.JsonMapper.ToJson(obj, writer);
            return writer.ToString();
        }

        public static void RegisterImporter<TJson, TValue>(ImporterFunc<TJson, TValue> importer) =>
            Pkg.JsonMapper.RegisterImporter<TJson, TValue>(input => importer(input));
    }
}
