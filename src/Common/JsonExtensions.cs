using System.Text.Json;

namespace Common
{
    /// <summary>
    /// 配置值与对象之间的 JSON 转换
    /// </summary>
    public static class JsonExtensions
    {
        /// <summary>
        /// JSON 文本转为对象；null 或空文本得到 default(T)
        /// </summary>
        public static T JsonStringTo<T>(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return default(T);
            }
            return JsonSerializer.Deserialize<T>(text);
        }

        /// <summary>
        /// 对象转为 JSON 文本
        /// </summary>
        public static string ConvertToString(this object obj)
        {
            return JsonSerializer.Serialize(obj);
        }
    }
}
