#!/usr/bin/env python3
# Stand-in for Xamarin.Android's resource build step (aapt + Resource.designer.cs), so the app
# builds without the Android SDK: reads the app's Resources/ folder and writes the app's Resource
# class in the Xamarin format (partial class Resource with nested Attribute, Id, Layout, String,
# ... classes of `public const int` ids).
#
# usage: gen_resource.py --res <Resources dir> --out <file.cs> --namespace <ns>
#                        [--library <Resource.Designer.cs of a referenced library>]...
#
# Ids: @+id/ names in layouts, menus and values; file names in layout, drawable, mipmap, raw, xml,
# menu, anim, color, font; names in values*/ for string, color, dimen, integer, bool, array,
# style (dots become underscores), attr, plurals. Resources of referenced libraries (the names in
# their designer files) are merged in, as the Xamarin build does, and keep their existing values.
# The framework layouts the app names on its own class (SimpleSpinnerItem, ...) alias android.R.
import argparse
import os
import re
import sys
import xml.etree.ElementTree as ET

ANDROID = '{http://schemas.android.com/apk/res/android}'

# resource type -> nested class name in the designer, in aapt's type order
KINDS = [
    ('attr', 'Attribute'), ('drawable', 'Drawable'), ('mipmap', 'Mipmap'), ('layout', 'Layout'),
    ('anim', 'Animation'), ('animator', 'Animator'), ('xml', 'Xml'), ('raw', 'Raw'), ('array', 'Array'),
    ('color', 'Color'), ('dimen', 'Dimension'), ('integer', 'Integer'), ('bool', 'Boolean'),
    ('id', 'Id'), ('menu', 'Menu'), ('font', 'Font'), ('plurals', 'Plurals'), ('string', 'String'),
    ('style', 'Style'),
]
CLASS_OF = dict(KINDS)
FILE_FOLDERS = {'layout', 'drawable', 'mipmap', 'raw', 'xml', 'menu', 'anim', 'animator', 'color', 'font'}
VALUE_TAGS = {'string': 'string', 'color': 'color', 'dimen': 'dimen', 'integer': 'integer', 'bool': 'bool',
              'array': 'array', 'string-array': 'array', 'integer-array': 'array', 'style': 'style',
              'attr': 'attr', 'plurals': 'plurals'}
# android.R.layout ids the app code takes from its own Resource.Layout
FRAMEWORK_ALIASES = {'Layout': {'SimpleSpinnerItem': 17367048, 'SimpleSpinnerDropDownItem': 17367049}}

ID_REF = re.compile(r'@\+id/([A-Za-z0-9_.]+)')


def field_name(name):
    return name.replace('.', '_').replace('-', '_')


def collect(res_dir):
    names = {cls: set() for _, cls in KINDS}
    if not os.path.isdir(res_dir):
        return names
    for folder in sorted(os.listdir(res_dir)):
        path = os.path.join(res_dir, folder)
        if not os.path.isdir(path):
            continue
        kind = folder.split('-')[0]
        for file in sorted(os.listdir(path)):
            full = os.path.join(path, file)
            if not os.path.isfile(full) or file.startswith('.'):
                continue
            if kind in FILE_FOLDERS:
                base = file.split('.')[0]
                names[CLASS_OF[kind]].add(field_name(base))
            if file.lower().endswith(('.xml', '.axml')):
                with open(full, encoding='utf-8-sig', errors='replace') as f:
                    text = f.read()
                for m in ID_REF.finditer(text):
                    names['Id'].add(field_name(m.group(1)))
                if kind == 'values':
                    collect_values(full, names)
    return names


def collect_values(path, names):
    try:
        root = ET.parse(path).getroot()
    except ET.ParseError as e:
        sys.stderr.write('gen_resource: %s: %s\n' % (path, e))
        return
    for e in root:
        tag = e.tag
        name = e.get('name')
        if not name:
            continue
        if tag == 'item' and e.get('type'):
            tag = e.get('type')
        if tag == 'id':
            names['Id'].add(field_name(name))
        elif tag in VALUE_TAGS:
            names[CLASS_OF[VALUE_TAGS[tag]]].add(field_name(name))
        if tag == 'declare-styleable':
            for attr in e.findall('attr'):
                if attr.get('name') and ':' not in attr.get('name'):
                    names['Attribute'].add(field_name(attr.get('name')))


CLASS_RE = re.compile(r'\bclass\s+(\w+)')
FIELD_RE = re.compile(r'public\s+(?:static|const)\s+int\s+(\w+)\s*=\s*(-?(?:0x[0-9A-Fa-f]+|\d+))\s*;')


def read_library(path):
    """Kind -> {name: value} from a Resource.Designer.cs."""
    found = {}
    kind = None
    with open(path, encoding='utf-8-sig', errors='replace') as f:
        for line in f:
            m = CLASS_RE.search(line)
            if m:
                kind = m.group(1)
            m = FIELD_RE.search(line)
            if m and kind:
                found.setdefault(kind, {})[m.group(1)] = int(m.group(2), 0)
    return found


def assign(names, seeds):
    """Kind -> sorted [(name, value)]: seeded names keep their values, the rest count on per type."""
    result = {}
    used_types = set()
    for kind, values in seeds.items():
        for value in values.values():
            used_types.add((value >> 16) & 0xFF)
    next_type = 1
    for _, cls in KINDS:
        wanted = set(names.get(cls, set())) | set(seeds.get(cls, {}).keys())
        if not wanted:
            continue
        kind_seeds = seeds.get(cls, {})
        if kind_seeds:
            type_byte = (next(iter(kind_seeds.values())) >> 16) & 0xFF
        else:
            while next_type in used_types:
                next_type += 1
            type_byte = next_type
            used_types.add(type_byte)
        taken = set(kind_seeds.values())
        entry = 0
        fields = []
        for name in sorted(wanted, key=lambda n: (n.lower(), n)):
            if name in kind_seeds:
                fields.append((name, kind_seeds[name]))
                continue
            while True:
                value = 0x7F000000 | (type_byte << 16) | entry
                entry += 1
                if value not in taken:
                    break
            taken.add(value)
            fields.append((name, value))
        result[cls] = fields
    for cls, aliases in FRAMEWORK_ALIASES.items():
        fields = result.setdefault(cls, [])
        present = {n for n, _ in fields}
        for name, value in aliases.items():
            if name not in present:
                fields.append((name, value))
        fields.sort(key=lambda f: (f[0].lower(), f[0]))
    return result


def render(namespace, fields):
    out = []
    w = out.append
    w('#pragma warning disable 1591')
    w('//------------------------------------------------------------------------------')
    w('// <auto-generated>')
    w('//     Generated by stubs/Android/gen_resource.py from Resources/ at build time.')
    w('//     Changes to this file are lost when it is generated again.')
    w('// </auto-generated>')
    w('//------------------------------------------------------------------------------')
    w('')
    w('[assembly: global::Android.Runtime.ResourceDesignerAttribute("%s.Resource", IsApplication=true)]' % namespace)
    w('')
    w('namespace %s' % namespace)
    w('{')
    w('\t')
    w('\t')
    w('\t[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]')
    w('\tpublic partial class Resource')
    w('\t{')
    w('\t\t')
    w('\t\tstatic Resource()')
    w('\t\t{')
    w('\t\t\tglobal::Android.Runtime.ResourceIdManager.UpdateIdValues();')
    w('\t\t}')
    w('\t\t')
    w('\t\tpublic static void UpdateIdValues()')
    w('\t\t{')
    w('\t\t}')
    classes = ['Attribute'] + [cls for _, cls in KINDS if cls != 'Attribute' and cls in fields]
    for cls in classes:
        w('\t\t')
        w('\t\tpublic partial class %s' % cls)
        w('\t\t{')
        for name, value in fields.get(cls, []):
            w('\t\t\t')
            w('\t\t\t// aapt resource value: 0x%X' % value)
            w('\t\t\tpublic const int %s = %d;' % (name, value))
        w('\t\t\t')
        w('\t\t\tstatic %s()' % cls)
        w('\t\t\t{')
        w('\t\t\t\tglobal::Android.Runtime.ResourceIdManager.UpdateIdValues();')
        w('\t\t\t}')
        w('\t\t\t')
        w('\t\t\tprivate %s()' % cls)
        w('\t\t\t{')
        w('\t\t\t}')
        w('\t\t}')
    w('\t}')
    w('}')
    w('#pragma warning restore 1591')
    return '\r\n'.join(out) + '\r\n'


def main():
    p = argparse.ArgumentParser()
    p.add_argument('--res', required=True)
    p.add_argument('--out', required=True)
    p.add_argument('--namespace', required=True)
    p.add_argument('--library', action='append', default=[])
    a = p.parse_args()

    names = collect(a.res)
    seeds = {}
    for lib in a.library:
        if os.path.isfile(lib):
            for kind, values in read_library(lib).items():
                for name, value in values.items():
                    seeds.setdefault(kind, {}).setdefault(name, value)
    text = render(a.namespace, assign(names, seeds))
    old = None
    if os.path.isfile(a.out):
        with open(a.out, encoding='utf-8', newline='') as f:
            old = f.read()
    if old != text:
        os.makedirs(os.path.dirname(os.path.abspath(a.out)), exist_ok=True)
        with open(a.out, 'w', encoding='utf-8', newline='') as f:
            f.write(text)


if __name__ == '__main__':
    main()
