/* Stand-in for shell32's ShellExecute: "open" starts the file without waiting and returns a value
 * above 32, or ERROR_FILE_NOT_FOUND (2) when the file is missing. A .bat is run as cmd runs it:
 * line by line by /bin/sh, without the leading @, with %1 replaced by the parameters and
 * backslashes turned into slashes. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <sys/wait.h>

#define ERROR_FILE_NOT_FOUND 2

static void slashes(char *s)
{
    for (; *s; s++)
        if (*s == '\\')
            *s = '/';
}

/* Writes the batch file's lines into script, translated. */
static void translate_batch(FILE *f, const char *params, char *script, size_t max)
{
    char line[4096];
    size_t len = 0;
    while (fgets(line, sizeof(line), f)) {
        char *s = line;
        line[strcspn(line, "\r\n")] = 0;
        while (*s == ' ' || *s == '\t')
            s++;
        if (*s == '@')
            s++;
        for (char *p = s; *p && len + 1 < max; p++) {
            if (p[0] == '%' && p[1] == '1') {
                len += snprintf(script + len, max - len, "%s", params);
                p++;
            } else {
                script[len++] = *p;
            }
        }
        if (len + 1 < max)
            script[len++] = '\n';
    }
    script[len < max ? len : max - 1] = 0;
}

void *ShellExecute(void *hwnd, const char *operation, const char *file, const char *parameters,
                   const char *directory, int show)
{
    static char script[65536];
    char path[4096];
    const char *params = parameters ? parameters : "";
    snprintf(path, sizeof(path), "%s", file ? file : "");
    slashes(path);
    if (path[0] == 0 || access(path, F_OK) != 0)
        return (void *)ERROR_FILE_NOT_FOUND;
    size_t n = strlen(path);
    if (n > 4 && strcasecmp(path + n - 4, ".bat") == 0) {
        FILE *f = fopen(path, "r");
        if (!f)
            return (void *)ERROR_FILE_NOT_FOUND;
        translate_batch(f, params, script, sizeof(script));
        fclose(f);
    } else {
        snprintf(script, sizeof(script), "\"%s\" %s", path, params);
    }
    slashes(script);
    /* Started twice over, so the program neither waits for it nor leaves a zombie behind. */
    pid_t child = fork();
    if (child == 0) {
        if (fork() == 0) {
            if (directory && directory[0])
                chdir(directory);
            execl("/bin/sh", "sh", "-c", script, (char *)NULL);
            _exit(127);
        }
        _exit(0);
    }
    if (child < 0)
        return (void *)ERROR_FILE_NOT_FOUND;
    waitpid(child, NULL, 0);
    return (void *)42;
}
