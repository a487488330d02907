/* Stand-in for WCH_BLE_DLL.dll, the vendor's BLE DLL that BLClientAPPServer scans through. Its
 * gauges are the ones the tester lists in STUB_BLE_DEVICES ("NAME@ADDRESS=reading,...;..."):
 * a scan reports each of them to the watcher callback, as the vendor's watcher reports a device
 * it sees, with an ID of the form "BluetoothLE#BluetoothLE<adapter address>-<gauge address>". */
#include <stdlib.h>
#include <string.h>

typedef void (*Notify_DeviceWatcher)(const char *deviceName, const char *deviceID);

/* The address of this machine's stand-in adapter. */
static const char *adapterAddress = "00:1a:7d:da:71:13";

/* The scan reports every listed gauge before it returns. */
void WCHBLEStartScanBLEDevices(Notify_DeviceWatcher fun)
{
    const char *env = getenv("STUB_BLE_DEVICES");
    if (!env)
        return;
    char *list = strdup(env), *save = NULL;
    for (char *entry = strtok_r(list, ";", &save); entry; entry = strtok_r(NULL, ";", &save))
    {
        char *readings = strchr(entry, '=');
        if (readings)
            *readings = '\0';
        char *at = strrchr(entry, '@');
        if (!at)
            continue;
        *at = '\0';
        char id[256];
        strcpy(id, "BluetoothLE#BluetoothLE");
        strncat(id, adapterAddress, sizeof id - strlen(id) - 1);
        strncat(id, "-", sizeof id - strlen(id) - 1);
        strncat(id, at + 1, sizeof id - strlen(id) - 1);
        fun(entry, id);
    }
    free(list);
}

/* The scan has ended when WCHBLEStartScanBLEDevices returns: nothing is left to stop. */
void WCHBLEStopScanBLEDevices(Notify_DeviceWatcher fun)
{
    (void)fun;
}
