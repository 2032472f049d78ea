/* Stand-in for the maker's licence DLL (RegistInfo.dll), which cannot be had here; built to
   libRegistInfo.so beside the assemblies. It registers nobody: checkRegCode reads nothing of what
   it is handed and always answers "not registered", and getErrorInfo gives the message for a
   code. */
#include <stdlib.h>
#include <string.h>

#define NOT_REGISTERED 10051
#define EXPIRED 10053

int checkRegCode(void *regInfo)
{
    return NOT_REGISTERED;
}

/* Mono frees the returned string, so it is a copy. */
char *getErrorInfo(int code, const char *info)
{
    return strdup(code == EXPIRED ? "This version has expired."
                  : code == NOT_REGISTERED ? "This copy is not registered."
                  : "Unknown licence error.");
}
