/*
 * Plain holder pairing a URL with the name of its source; ToString renders them as "source: url"
 * for display.
 */
namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 一个URL源的描述
    /// </summary>
    public class WSUrl
    {
        public string Source { get => _source; set => _source = value; }
        public string Url { get => _url; set => _url = value; }

        public override string ToString() => $"{Source}: {Url}";

        private string _source;
        private string _url;

    }
}
