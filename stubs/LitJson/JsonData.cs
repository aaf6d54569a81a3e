// Stand-in for LitJson's JsonData: wraps the NuGet package's JsonData.
extern alias LitJsonPackage;
using Pkg = LitJsonPackage::LitJson;

namespace LitJson
{
    /// <summary>
    /// Wraps a package JsonData, and both indexing and casts delegate to it.
    /// </summary>
    public class JsonData
    {
        readonly Pkg.JsonData data;

        internal JsonData(Pkg.JsonData data) { this.data = data; }

        public JsonData this[string key] => new JsonData(data[key]);

        public static explicit operator string(JsonData d) => (string)d.data;
        public static explicit operator int(JsonData d) => (int)d.data;
    }
}
