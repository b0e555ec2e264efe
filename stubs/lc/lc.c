/* Stand-in for the licence dongle driver LC.dll: no dongle is ever present. */
#include <stdint.h>

#define LC_NO_DONGLE 1

int LC_open(int dongle_id, int developer_id, uint64_t *handle) { return LC_NO_DONGLE; }
int LC_close(uint64_t handle) { return LC_NO_DONGLE; }
int LC_passwd(uint64_t handle, int key, uint8_t *password) { return LC_NO_DONGLE; }
int LC_read(uint64_t handle, int address, uint8_t *buffer) { return LC_NO_DONGLE; }
int LC_get_hardware_info(uint64_t handle, void *info) { return LC_NO_DONGLE; }
