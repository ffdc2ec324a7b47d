/* Stand-in for the native CocoonReader.dll that NFT.exe (013_drameNo, CCocoonHost) calls: the
   reader of the container that would hold the program's assemblies. This one opens no container
   and holds no streams: every handle it gives back is null and every stream is empty, so
   CCocoonHost.AssemblyResolveHandler returns null and the assemblies load from the program
   folder. It decodes nothing. Each call returns 0. */

typedef unsigned short wchar16;

int CocoonOpenCocoon(const wchar16 *cocoonName, void **pCocoon) { *pCocoon = 0; return 0; }
int CocoonCloseCocoon(void *pCocoon) { return 0; }
int CocoonOpenStream(void *pCocoon, const wchar16 *streamName, void **pStream) { *pStream = 0; return 0; }
int CocoonCloseStream(void *pStream) { return 0; }
int CocoonGetStreamSize(void *pStream, int *size) { *size = 0; return 0; }
int CocoonGetStreamBytes(void *pStream, void *streamBytes) { return 0; }
int CocoonGetStreamBytes2(void *pStream, void *streamBytes) { return 0; }
