/* Stand-in for Windows' shell32.dll, built to libshell32.so beside the assemblies so that Mono
   finds it for DllImport("shell32.dll"). SHGetFolderPath answers My Videos with $HOME/Videos and
   My Documents with $HOME/Documents; ExtractIcon answers a blank 32x32 icon, made by libgdiplus,
   whose handle Icon.FromHandle takes under Mono. */
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>

#define CSIDL_PERSONAL 0x0005
#define CSIDL_MYVIDEO 0x000e
#define E_FILE_NOT_FOUND ((int)0x80070002)
#define E_INVALIDARG ((int)0x80070057)

int SHGetFolderPath(void *owner, int folder, void *token, int flags, char *path)
{
    const char *name = folder == CSIDL_MYVIDEO ? "Videos" : folder == CSIDL_PERSONAL ? "Documents" : NULL;
    struct stat st;
    if (name == NULL)
    {
        return E_INVALIDARG;
    }
    snprintf(path, 260, "%s/%s", getenv("HOME"), name);
    return stat(path, &st) == 0 && S_ISDIR(st.st_mode) ? 0 : E_FILE_NOT_FOUND;
}

void *ExtractIcon(void *instance, const char *fileName, int index)
{
    typedef int (*CreateBitmap)(int, int, int, int, void *, void **);
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    CreateBitmap create = gdiplus ? (CreateBitmap)dlsym(gdiplus, "GdipCreateBitmapFromScan0") : NULL;
    void *bitmap = NULL;
    if (create)
    {
        create(32, 32, 0, 0x26200A, NULL, &bitmap); /* PixelFormat32bppARGB, all transparent */
    }
    return bitmap;
}
