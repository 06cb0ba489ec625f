/*
 * Data shapes for update metadata: file name with version, and version with path.
 */
using UnityEngine;
using LitJson;

public class SFile
{
        public string _fileName;
        public string _version;
}

public class GEVersion
{
        public string verstion;
        public string newPath;
}
