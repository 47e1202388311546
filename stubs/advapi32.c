/* Stand-in for advapi32.dll: the four registry calls that src/InstallerClass.cs declares, and no others.
   Not Windows' registry: a handle remembers its key's path, and each value that is set is appended
   to registry.txt in the current folder as KEY\NAME=DATA. src/InstallHelper.csproj builds it into
   libadvapi32.so beside InstallHelper.dll, where Mono looks for "advapi32.dll". */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char **paths;
static uint32_t count;

static uint32_t open_key(const char *subKey)
{
    paths = realloc(paths, (count + 2) * sizeof *paths);
    paths[++count] = strdup(subKey);
    return count;
}

int RegCreateKeyEx(uint32_t hKey, const char *lpSubKey, int Reserved, const char *lpClass, int dwOptions,
                   int samDesired, int *lpSecurityAttributes, uint32_t *phkResult, int *lpdwDisposition)
{
    *phkResult = open_key(lpSubKey);
    return 0;
}

int RegOpenKeyEx(uint32_t hKey, const char *subKey, int ulOptions, int samDesired, uint32_t *hkResult)
{
    *hkResult = open_key(subKey);
    return 0;
}

int RegSetValueEx(uint32_t hKey, const char *lpValueName, int Reserved, int dwType, const char *lpData, int cbData)
{
    FILE *file = fopen("registry.txt", "a");
    if (file == NULL)
        return 1;
    fprintf(file, "%s\\%s=%.*s\n", paths[hKey], lpValueName, cbData - 1, lpData);
    fclose(file);
    return 0;
}

int RegCloseKey(uint32_t hKey)
{
    return 0;
}
