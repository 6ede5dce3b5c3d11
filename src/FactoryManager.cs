/*
 * Declares an empty singleton manager that holds no state or behavior.
 */
using UnityEngine;

public class FactoryManager : DH_Singleton<FactoryManager>
{
    public FactoryManager()
    {

    }
}
