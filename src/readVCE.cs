using UnityEngine;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


public class readVCE : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Logs the file as consecutive little-endian 32-bit integers. Trailing bytes past a
        // multiple of four are skipped. Throws if the file is absent.
        using (BinaryReader reader = new BinaryReader(File.Open(Application.persistentDataPath + "/Isaca.vce", FileMode.Open)))
        {
            for (int i = 0; i + 4 <= reader.BaseStream.Length; i = i + 4)
            {
                   int s = reader.ReadInt32();
                   Debug.Log(s);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
