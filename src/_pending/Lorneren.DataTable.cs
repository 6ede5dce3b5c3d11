// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lorneren
{
    public class DataTable
    {
        protected void LoadLocalFile(string tableName, bool b) { }
        public virtual void InsertData(List<JSONObject> datas) { }
    }
}
