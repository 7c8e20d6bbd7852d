/*
 * Stand-in, for machines without Windows and CENTUM, of the host functions the library calls:
 *  - kernel32.dll: OpenFileMappingA, CreateFileMappingA, MapViewOfFile, UnmapViewOfFile, CloseHandle,
 *    over POSIX shared memory, so that processes really share a named block, and the block is gone
 *    when its last handle closes, as on Windows;
 *  - CENTUM's BKHGetNullDaclSA: security attributes with a null DACL (every user may open the block);
 *  - user32.dll's IsIconic and ShowWindow and CENTUM's OpxSetForegroundWindow: this process's own record
 *    of which windows are minimized and which one is in front (any non-null handle counts as a window);
 *  - CAPPFUNCTION.DLL's BKHeFdaIsAccessControlled: the number of application-function items the user
 *    may update, read from the environment variable BKHEFDA_UPDATABLE_ITEMS (unset or empty: 0).
 * Not the real DLLs: the library's .dll.config maps their names here off Windows only.
 */
#include <fcntl.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { unsigned char Revision, Sbz1; unsigned short Control; void *Owner, *Group, *Sacl, *Dacl; } SECURITY_DESCRIPTOR;
typedef struct { unsigned int nLength; SECURITY_DESCRIPTOR *lpSecurityDescriptor; int bInheritHandle; } SECURITY_ATTRIBUTES;
#define SE_DACL_PRESENT 0x0004

typedef struct { int fd; char name[256]; } MAPPING;
typedef struct VIEW { void *address; size_t length; struct VIEW *next; } VIEW;
static VIEW *views;

/* A handle holds a shared flock on its descriptor while it is open. */
static void *open_mapping(const char *name, int flags, mode_t mode, size_t size)
{
	MAPPING *mapping = malloc(sizeof(MAPPING));
	mapping->name[0] = '/';
	strncpy(mapping->name + 1, name, sizeof(mapping->name) - 2);
	mapping->name[sizeof(mapping->name) - 1] = 0;
	mapping->fd = shm_open(mapping->name, flags, mode);
	if (mapping->fd < 0 || flock(mapping->fd, LOCK_SH) != 0) {
		if (mapping->fd >= 0) close(mapping->fd);
		free(mapping);
		return NULL;
	}
	if (flags & O_CREAT) {
		struct stat st;
		fchmod(mapping->fd, mode);
		if (fstat(mapping->fd, &st) == 0 && (size_t)st.st_size < size) ftruncate(mapping->fd, size);
	}
	return mapping;
}

void *OpenFileMappingA(unsigned int access, int inherit, const char *name)
{
	return open_mapping(name, O_RDWR, 0, 0);
}

void *CreateFileMappingA(int file, SECURITY_ATTRIBUTES *attributes, unsigned int protect, unsigned int sizeHigh, unsigned int sizeLow, const char *name)
{
	SECURITY_DESCRIPTOR *descriptor = attributes ? attributes->lpSecurityDescriptor : NULL;
	mode_t mode = (descriptor && (descriptor->Control & SE_DACL_PRESENT) && !descriptor->Dacl) ? 0666 : 0600;
	return open_mapping(name, O_RDWR | O_CREAT, mode, ((size_t)sizeHigh << 32) | sizeLow);
}

void *MapViewOfFile(void *handle, unsigned int access, unsigned int offsetHigh, unsigned int offsetLow, unsigned int bytes)
{
	MAPPING *mapping = handle;
	struct stat st;
	size_t length = bytes;
	void *address;
	if (length == 0) {
		if (fstat(mapping->fd, &st) != 0) return NULL;
		length = st.st_size;
	}
	address = mmap(NULL, length, PROT_READ | PROT_WRITE, MAP_SHARED, mapping->fd, ((off_t)offsetHigh << 32) | offsetLow);
	if (address == MAP_FAILED) return NULL;
	VIEW *view = malloc(sizeof(VIEW));
	view->address = address;
	view->length = length;
	view->next = views;
	views = view;
	return address;
}

int UnmapViewOfFile(void *address)
{
	for (VIEW **link = &views; *link; link = &(*link)->next) {
		VIEW *view = *link;
		if (view->address == address) {
			*link = view->next;
			munmap(view->address, view->length);
			free(view);
			return 1;
		}
	}
	return 0;
}

/* The last handle is the one that gets the exclusive lock: the block's name goes with it. */
int CloseHandle(void *handle)
{
	MAPPING *mapping = handle;
	if (flock(mapping->fd, LOCK_EX | LOCK_NB) == 0) shm_unlink(mapping->name);
	close(mapping->fd);
	free(mapping);
	return 1;
}

void *BKHGetNullDaclSA(void)
{
	static SECURITY_DESCRIPTOR descriptor = { 1, 0, SE_DACL_PRESENT, NULL, NULL, NULL, NULL };
	static SECURITY_ATTRIBUTES attributes = { sizeof(SECURITY_ATTRIBUTES), &descriptor, 0 };
	return &attributes;
}

#define MAX_WINDOWS 256
static void *minimized[MAX_WINDOWS];
static void *foreground;

static void **find_minimized(void *window)
{
	for (int i = 0; i < MAX_WINDOWS; i++) {
		if (minimized[i] == window) return &minimized[i];
	}
	return NULL;
}

int IsIconic(void *window)
{
	return window && find_minimized(window) ? 1 : 0;
}

/* SW_SHOWMINIMIZED, SW_MINIMIZE, SW_SHOWMINNOACTIVE and SW_FORCEMINIMIZE minimize; SW_NORMAL, SW_MAXIMIZE and SW_RESTORE restore. */
int ShowWindow(void *window, int command)
{
	void **entry;
	if (!window) return 0;
	entry = find_minimized(window);
	if ((command == 2 || command == 6 || command == 7 || command == 11) && !entry) {
		entry = find_minimized(NULL);
		if (entry) *entry = window;
	} else if ((command == 1 || command == 3 || command == 9) && entry) {
		*entry = NULL;
	}
	return 1;
}

int OpxSetForegroundWindow(void *window)
{
	if (!window) return 0;
	foreground = window;
	return 1;
}

int BKHeFdaIsAccessControlled(int mode)
{
	const char *items = getenv("BKHEFDA_UPDATABLE_ITEMS");
	return items ? atoi(items) : 0;
}
