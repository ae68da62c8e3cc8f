STUBS = utopiat.Host Produire.Core Produire.WinControl Produire.Data.Base Produire.Office
DLLS = $(STUBS:%=bin/%.dll)
SRC = $(wildcard src/*.cs)
EXE = mcs -nologo -t:winexe -r:System.Windows.Forms.dll $(DLLS:%=-r:%) \
	-resource:bin/csv_opener.PApplication.resources,csv_opener.PApplication.resources

all: bin/csv_opener.exe

bin/%.dll: stubs/%.cs
	@mkdir -p bin
	mcs -nologo -t:library -out:$@ $(patsubst %,-r:%,$(filter %.dll,$^)) $<

bin/Produire.Core.dll: bin/utopiat.Host.dll

bin/csv_opener.PApplication.resources: src/csv_opener.PApplication.resx $(DLLS)
	resgen -usesourcepath $< $@

bin/csv_opener.exe: $(SRC) src/csv_opener.rdrx bin/csv_opener.PApplication.resources
	$(EXE) -resource:src/csv_opener.rdrx,csv_opener.rdrx -out:$@ $(SRC)

# The same launcher without the bundled script, for the test of that branch.
bin/csv_opener_noscript.exe: $(SRC) bin/csv_opener.PApplication.resources
	$(EXE) -out:$@ $(SRC)

test: all bin/csv_opener_noscript.exe
	bash tests/run.sh

.PHONY: all test
