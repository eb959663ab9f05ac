/*
 * Declares an empty replication management service type with only a constructor.
 */
using GaldaLor.SnapManager;

namespace SnapMgrCore {
    class SmReplicationMgmtService {
        public SmReplicationMgmtService() {
        }

    }
}
