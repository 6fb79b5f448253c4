using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The game's texts, read from the s_multi_language table: by id, or by key (the row's name).
    /// A text not found is shown as its id or key. Arguments fill the text's {0}, {1}, ...
    /// </summary>
    public class MultiLangMgr
    {
        public string GetText(int id)
        {
            s_multi_language.s_multi_language_data data = s_multi_language.GetDataById(id);
            if (data == null)
                return id.ToString();
            return Text(data);
        }

        public string GetText(int id, params string[] args)
        {
            return Fill(GetText(id), args);
        }

        /// <summary>
        /// Looks the key up by name; a key that is a number and names no row is taken as an id.
        /// </summary>
        public string GetText(string key)
        {
            if (key == null)
                return null;
            List<s_multi_language.s_multi_language_data> rows = s_multi_language.GetDataByQuery(new string[] { "name" }, new string[] { "=" }, new string[] { key });
            if (rows.Count > 0)
                return Text(rows[0]);
            int id;
            if (int.TryParse(key, out id))
            {
                s_multi_language.s_multi_language_data data = s_multi_language.GetDataById(id);
                if (data != null)
                    return Text(data);
            }
            Debuger.Log("this text cant be found: " + key);
            return key;
        }

        public string GetText(string key, params string[] args)
        {
            return Fill(GetText(key), args);
        }

        /// <summary>
        /// The language column shown.
        /// </summary>
        private static string Text(s_multi_language.s_multi_language_data data)
        {
            return data.English;
        }

        private static string Fill(string text, string[] args)
        {
            if (text == null || args == null)
                return text;
            for (int i = 0; i < args.Length; i++)
                text = text.Replace("{" + i + "}", args[i]);
            return text;
        }
    }
}
