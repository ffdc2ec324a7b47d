/* Stand-in for FindWindow of the Windows user32.dll, which Mono's own user32 mapping lacks.
   There are no native windows of other programs here, so a window is taken to exist while the
   program that shows it runs: FindWindow looks the caption up in the table of the stand-in
   programs' windows below and gives the process id of a running process of that program (the
   program itself, or the assembly mono runs), or 0. The class name is not matched. */

#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static const char *windows[][2] = {
    /* caption, program */
    { "IQ Connection Manager", "IQConnect.exe" },
};

static int process_runs(const char *pid, const char *program)
{
    char path[64], args[4096];
    snprintf(path, sizeof path, "/proc/%s/cmdline", pid);
    FILE *file = fopen(path, "rb");
    if (!file) return 0;
    size_t length = fread(args, 1, sizeof args - 1, file);
    fclose(file);
    args[length] = 0;
    /* the first argument, then the first one after it that is no option */
    for (size_t i = 0, n = 0; i < length; i += strlen(args + i) + 1, n++) {
        const char *arg = args + i;
        if (n > 0 && arg[0] == '-') continue;
        const char *name = strrchr(arg, '/');
        if (strcasecmp(name ? name + 1 : arg, program) == 0) return 1;
        if (n > 0) break;
    }
    return 0;
}

void *FindWindow(const char *className, const char *windowName)
{
    if (!windowName) return 0;
    for (size_t w = 0; w < sizeof windows / sizeof windows[0]; w++) {
        if (strcmp(windows[w][0], windowName) != 0) continue;
        DIR *proc = opendir("/proc");
        if (!proc) return 0;
        struct dirent *entry;
        while ((entry = readdir(proc))) {
            if (isdigit((unsigned char)entry->d_name[0]) && process_runs(entry->d_name, windows[w][1])) {
                intptr_t pid = 0;
                sscanf(entry->d_name, "%ld", (long *)&pid);
                closedir(proc);
                return (void *)pid;
            }
        }
        closedir(proc);
    }
    return 0;
}
