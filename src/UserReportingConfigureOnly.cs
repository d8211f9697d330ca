/*
 * Configures Unity User Reporting on start, unless a current client already exists.
 */
using UnityEngine;
using Unity.Cloud.UserReporting.Plugin;

public class UserReportingConfigureOnly : MonoBehaviour
{

	void Start()
	{
        if (UnityUserReporting.CurrentClient == null)
        {
            UnityUserReporting.Configure();
        }
    }
}
