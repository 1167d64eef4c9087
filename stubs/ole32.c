/* Stand-in for Windows' ole32 under Mono: CoCreateInstance makes the OutProcHost stand-in's
   SnifferHost from OutProcHost.dll beside this library; any other class is not registered. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

typedef struct { unsigned int a; unsigned short b, c; unsigned char d[8]; } GUID;
static const GUID SnifferHost = {0x89CF6513, 0x3412, 0x431F, {0x84, 0xAA, 0x46, 0x12, 0xC5, 0x9E, 0x4E, 0x3D}};

void *mono_domain_get(void);
void *mono_domain_assembly_open(void *domain, const char *name);
void *mono_assembly_get_image(void *assembly);
void *mono_class_from_name(void *image, const char *ns, const char *name);
void *mono_class_get_method_from_name(void *klass, const char *name, int params);
void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
void *mono_object_unbox(void *obj);

int CoCreateInstance(const GUID *clsid, void *outer, int context, const GUID *iid, void **object)
{
  Dl_info info;
  char path[4096];
  if (memcmp(clsid, &SnifferHost, sizeof(GUID)))
    return 0x80040154;
  dladdr((void *)CoCreateInstance, &info);
  snprintf(path, sizeof path, "%s", info.dli_fname);
  strcpy(strrchr(path, '/') + 1, "OutProcHost.dll");
  void *image = mono_assembly_get_image(mono_domain_assembly_open(mono_domain_get(), path));
  void *create = mono_class_get_method_from_name(mono_class_from_name(image, "OutProcHost", "SnifferHost"), "Create", 0);
  *object = *(void **)mono_object_unbox(mono_runtime_invoke(create, NULL, NULL, NULL));
  return 0;
}
