/*
 * Stand-in for the one Windows API call of the demos, kernel32's GetDriveType, which this
 * machine lacks. Mono reaches it through the dllmap in src/App.config. It answers from the
 * real file system of the given path: 1 no such path, 4 network file system, 5 CD file
 * system, 3 otherwise.
 */
#include <sys/vfs.h>

int GetDriveTypeA(const char *path)
{
	struct statfs fs;
	if (path == 0 || statfs(path, &fs) != 0)
		return 1;
	switch ((unsigned int)fs.f_type) {
	case 0x6969:		/* nfs */
	case 0x517B:		/* smb */
	case 0xFF534D42:	/* cifs */
	case 0xFE534D42:	/* smb2 */
		return 4;
	case 0x9660:		/* iso9660 */
	case 0x15013346:	/* udf */
		return 5;
	}
	return 3;
}

int GetDriveType(const char *path)
{
	return GetDriveTypeA(path);
}
