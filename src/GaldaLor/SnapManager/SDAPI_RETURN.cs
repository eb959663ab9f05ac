/*
 * Lists API return codes in numbered bands: 0 and 1 first, general errors from 100, dataset errors
 * from 300, provisioning from 400, snapshot naming at 500 and storage connection errors from 900.
 */
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// SDAPI return code
    /// </summary>
    public enum SDAPI_RETURN
    {
        SDAPI_SUCCESS  = 0,
        SDAPI_NO_OPERATION = 1,
        SDAPI_ACCESS_DENIED = 100,
        /// <summary>
        /// Counts up from 100, so this is 101 and SDAPI_DFM_NOT_SUPPORTED is 112.
        /// </summary>
        SDAPI_INVALID_INPUT,            
        SDAPI_INTERNAL_ERROR,           
        SDAPI_NO_HOST_ENTITY,                               
        SDAPI_OBJECT_DOES_NOT_EXIST,      
        SDAPI_PARTIAL_SUCCESS,          
        SDAPI_DFM_NOT_CONFIGURED,       
        SDAPI_DFM_NOT_PRESENT,          
        SDAPI_MOUNTPOINT_DOES_NOT_EXISTS, 
        SDAPI_UNSUPPORTED_ONTAP_VERSION,
        SDAPI_INVALID_STORAGE_RESOURCE,  
        SDAPI_NO_HOST_INITIATORS,       
        SDAPI_DFM_NOT_SUPPORTED,         
        SDAPI_DATASET_NOT_PRESENT = 300,  
        /// <summary>
        /// Continues from 300, so this is 301 and SDAPI_DATASET_READONLY_CLONE is 305.
        /// </summary>
        SDAPI_DATASET_MEMBER_ALREADY_EXISTS,  
        SDAPI_DATASET_ILLEGAL_OPERATION,        
        SDAPI_DATASET_NO_BACKUP_RELATIONSHIP,   
        SDAPI_DATASET_BACKUP_DOES_NOT_EXIST,    
        SDAPI_DATASET_READONLY_CLONE,           
        SDAPI_PROVISION_LUN_ALREADY_EXIST = 400,  
        SDAPI_PROVISION_INVALID_LUN_SIZE,                 
        SDAPI_SNAP_NAME_ALREADY_EXISTS = 500 ,       
        SDAPI_LEGACY_SET_STORAGE_CONNECTION_FAILED = 900,
        /// <summary>
        /// Counts on from 900, making this 901 and the last member 903.
        /// </summary>
        SDAPI_LEGACY_SET_STORAGE_CONNECTION_MIXED_LIF_FAILED,
        SDAPI_LEGACY_REMOVE_STORAGE_CONNECTION_FAILED,
        SDAPI_LEGACY_GET_STORAGE_CONNECTION_FAILED
    }
}
