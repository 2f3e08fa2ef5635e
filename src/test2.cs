using System.Collections;
using UnityEngine;
using System.Net;              //Endpoint
using System.Net.Sockets;      //UdpClient



public class test2 : MonoBehaviour
{
    static IPEndPoint sender;
    static IPEndPoint iep;
    static UdpClient sock;
    static UdpClient server = null;
    // Start is called before the first frame update
    void Start()
    {
        

        // str2 has no initializer, so it stays null unless other code sets it.
        print(StaticClass.str2);
    }
    
    // Update is called once per frame
    void Update()
    {


    }
 
}
public static class StaticClass
{
    public static string str = "selam", str2;

    public static ArrayList list;

    /// <summary>
    /// This replaces any existing list, so earlier entries are lost.
    /// </summary>
    public static void a() {
        list = new ArrayList();
    }

    /// <summary>
    /// This throws if a() has not run first, because list starts null.
    /// </summary>
    public static void b() { 
        list.Add(null);
    }
        
}
